/*
 * Scores a position vector with one of four fitness functions chosen once at construction, and
 * Function dispatches on that choice on every call. The sequence function reads the shared
 * Swarm.vypis, minX and maxX and writes into Swarm.sekvence, so callers must set that static state
 * before a run.
 */
using System;

namespace PSOCore
{
    /// <summary>
    /// The fitness functions, picked by number: 0 sphere, 1 Rosenbrock, 2 Rastrigin, 3 the
    /// sequence function over Swarm.vypis.
    /// </summary>
    public class FunctionBase
    {
        private int fce;

        public FunctionBase(int fce)
        {
            // Only 0 to 3 get through, so the default branch of Function always means the sequence
            // function.
            if (fce < 0 || fce > 3)
                throw new ArgumentOutOfRangeException("fce", fce, "Neznámá funkce");
            this.fce = fce;
        }

        public double Function(double[] x)
        {
            double sum = 0;
            switch (fce)
            {
                case 0: // sphere
                    for (int i = 0; i < x.Length; i++)
                        sum += x[i] * x[i];
                    break;
                case 1: // Rosenbrock
                    // Sums over neighbouring pairs, so a one-dimensional vector scores 0.
                    for (int i = 0; i < x.Length - 1; i++)
                        sum += 100 * Math.Pow(x[i + 1] - x[i] * x[i], 2) + Math.Pow(1 - x[i], 2);
                    break;
                case 2: // Rastrigin
                    // The 10 per dimension offsets the cosines: at {1, -1} the sum is 20 + 2 × (1
                    // − 10) = 2.
                    sum = 10 * x.Length;
                    for (int i = 0; i < x.Length; i++)
                        sum += x[i] * x[i] - 10 * Math.Cos(2 * Math.PI * x[i]);
                    break;
                default: // delka useku prvniho radku, ktery obsahuje i jiny radek
                    sum = Sekvence(x);
                    break;
            }
            return sum;
        }

        private double Sekvence(double[] x)
        {
            string prvni = Swarm.vypis[0];
            // prvni dve souradnice oznaci pozice znaku 0 az L v prvnim radku
            int a = (int)Math.Round((x[0] - Swarm.minX) / (Swarm.maxX - Swarm.minX) * prvni.Length);
            int b = (int)Math.Round((x[1] - Swarm.minX) / (Swarm.maxX - Swarm.minX) * prvni.Length);
            string usek = prvni.Substring(Math.Min(a, b), Math.Abs(b - a));
            for (int i = 1; i < Swarm.vypis.Length; i++)
            {
                if (Swarm.vypis[i].Contains(usek))
                {
                    // Sekvence only ever grows, keeping the longest piece found over all calls,
                    // while the score is the length whether or not the piece is kept.
                    if (usek.Length > Swarm.sekvence.Length)
                        Swarm.sekvence = usek;
                    return usek.Length;
                }
            }
            return 0;
        }
    }
}
