/*
 * Main has an empty body, so running the program does nothing.
 */
namespace PSOCore
{
    class Program
    {
        static void Main(string[] args)
        {


        }
    }
}
