using System;
using System.IO;

namespace PSOCore.Example
{
    /// <summary>
    /// The front end's part of a run: Example.exe min|max FCE DIM [FILE], where FILE holds one
    /// sequence a line for the sequence function (3).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            int fce = int.Parse(args[1]);
            int dim = int.Parse(args[2]);
            if (args.Length > 3)
                Swarm.vypis = File.ReadAllLines(args[3]);

            Swarm swarm;
            if (args[0] == "max")
                swarm = new MaxSwarm(dim, 30);
            else
                swarm = new MinSwarm(dim, 30);
            swarm.inicializace(fce);
            swarm.psoLoop();

            Console.WriteLine(swarm.reseni);
            Console.WriteLine("bestValue " + swarm.bestValue);
        }
    }
}
