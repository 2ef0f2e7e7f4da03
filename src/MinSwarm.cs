/*
 * Runs a minimising particle swarm over the numbered function and keeps the lowest fitness found.
 * inicializace must run before psoLoop, because it builds the function, places particles and
 * velocities uniformly at random, picks the starting global best and sets the velocity bounds
 * MinParticle reads. psoLoop then updates every particle once per iteration, and each update can
 * lower the shared global best in place through ref arguments. Progress and the final best are
 * written into reseni.
 */
using System;

namespace PSOCore
{
    public class MinSwarm : Swarm
    {
        private MinParticle[] minswarm;

        /// <summary>
        /// Starts at the largest double, so the first particle with any lower fitness takes over.
        /// It is passed by ref into every particle update.
        /// </summary>
        public double bestGlobalFitness = Double.MaxValue; // global best fitness

        public MinSwarm(int dim, int numberParticles)
          : base(dim, numberParticles)
        {
            minswarm = new MinParticle[numberParticles];
        }
        public override void inicializace(int fce)
        {
            fn = new FunctionBase(fce);

            for (int i = 0; i < minswarm.Length; i++)
            {
                // random pozice particuli
                double[] pozice = new double[pocetDimenzi];
                for (int j = 0; j < pozice.Length; j++)
                {
                    double dolniMez = minX;
                    double horniMez = maxX;
                    // Maps a [0, 1) draw onto [minX, maxX). With -5..5, a draw of 0.25 gives -2.5.
                    pozice[j] = (horniMez - dolniMez) * _rnd.NextDouble() + dolniMez;
                }

                double fitness = fn.Function(pozice);

                double[] rychlost = new double[pocetDimenzi];
                for (int j = 0; j < rychlost.Length; j++)
                {
                    double dolniMez = -1 * Math.Abs(maxX - minX);
                    double horniMez = Math.Abs(maxX - minX);
                    // Velocities start within plus or minus the range width, for example [-10, 10)
                    // for -5..5, while later updates are clamped to minR..maxR.
                    rychlost[j] = (horniMez - dolniMez) * _rnd.NextDouble() + dolniMez;
                }
                minswarm[i] = new MinParticle(pozice, fitness, rychlost, pozice, fitness);

                // test, jestli je inicializovaná pozice nejlepší globální
                if (minswarm[i].fitness < bestGlobalFitness)
                {
                    bestGlobalFitness = minswarm[i].fitness;
                    // The strict comparison keeps the earliest particle on ties. bestGlobalPozice
                    // must already hold pocetDimenzi elements for CopyTo.
                    minswarm[i].pozice.CopyTo(bestGlobalPozice, 0);
                }
            }

            minR = -1 * maxX;
            maxR = maxX;

        }

        public override void psoLoop()
        {
        
            FormBar f = new FormBar();
            f.Show();

            reseni += System.Environment.NewLine;
            reseni += "Průběh výpočtu";
            reseni += System.Environment.NewLine;
            reseni += "Rychlost a pozice náhodné částice";
            reseni += System.Environment.NewLine;

            // iteraci is not reset here, so a repeated call resumes from the previous count.
            while (iteraci < pocetIteraci)
            {
                iteraci += 1;
                // Scratch buffers are shared by all particles of this iteration, and each update
                // rewrites every element before reading it.
                double[] novaRychlost = new double[pocetDimenzi];
                double[] novaPozice = new double[pocetDimenzi];
                for (int i = 0; i < minswarm.Length; ++i) // pro každou částici
                {
                    // Minimalizační varianta PSO s individuálně zjištěnými rychlostmi částic
                    minswarm[i].MinimizeUpdateRychlost(ref minswarm[i], this, ref novaRychlost, ref novaPozice, ref bestGlobalPozice, ref bestGlobalFitness);
                }
                // vypis progresu behu v reseni
                if (iteraci % 5 == 0)
                {
                    // Logs particle 0 every fifth iteration, so 12 iterations give snapshots after
                    // 5 and 10.
                    reseni += System.Environment.NewLine;
                    reseni += "Iterace " + iteraci;
                    reseni += System.Environment.NewLine;
                    reseni += minswarm[0].ToString(); // čísla 0 pro ukázku pohybu náhodně vybrané částice
                }

                pbar = SetPBValue();
                f.nastav(pbar);
                // The bar reaches 100 on the last iteration, which closes the window.
                if (f.vratpBar() == 100)
                {
                    f.Dispose();
                    f.Close();
                    break;
                }       

            }
            reseni += "Nejlepší nalezená pozice ";
            for (int i = 0; i < bestGlobalPozice.Length; i++)
                reseni = reseni + bestGlobalPozice[i] + " | ";
            reseni += System.Environment.NewLine;
            reseni = reseni + "Nejvyšší dosažené fitness ze všech částic " + bestGlobalFitness;
            reseni += System.Environment.NewLine;
            // bestValue carries the final result to the base class.
            bestValue = bestGlobalFitness;
        }

    } // class MinSwarm
} // namespace
