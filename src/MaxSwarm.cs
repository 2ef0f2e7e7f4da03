/*
 * Runs a maximising particle swarm over the function chosen by number and keeps the highest
 * fitness found. inicializace must run before psoLoop, because it builds the function, places
 * particles and velocities at random, seeds the global best and sets the velocity bounds that are
 * read from this swarm. psoLoop then moves every particle once per iteration. Each update can
 * raise the shared global best in place through ref arguments. It also appends a text report to
 * reseni and drives a progress window.
 */
using System;

namespace PSOCore
{
    public class MaxSwarm : Swarm
    {
        private MaxParticle[] maxswarm;

        /// <summary>
        /// Starts at the lowest finite double, so the first particle with any higher fitness
        /// becomes the global best.
        /// </summary>
        public double bestGlobalFitness = -Double.MaxValue; // global best fitness

        public MaxSwarm(int dim, int numberParticles)
            : base(dim, numberParticles)
        {
            maxswarm = new MaxParticle[numberParticles];
        }

        public override void inicializace(int fce)
        {
            fn = new FunctionBase(fce);

            for (int i = 0; i < maxswarm.Length; i++)
            {
                // random pozice particuli
                double[] pozice = new double[pocetDimenzi];
                for (int j = 0; j < pozice.Length; j++)
                {
                    double dolniMez = minX;
                    double horniMez = maxX;
                    // Scales a draw from [0, 1) onto [minX, maxX). With minX = -5 and maxX = 5, a
                    // draw of 0.25 gives -2.5.
                    pozice[j] = (horniMez - dolniMez) * _rnd.NextDouble() + dolniMez;
                }

                double fitness = fn.Function(pozice);

                double[] rychlost = new double[pocetDimenzi];
                for (int j = 0; j < rychlost.Length; j++)
                {
                    // Initial velocities span plus or minus the full range width, so with -5..5
                    // they fall in [-10, 10).
                    double dolniMez = -1 * Math.Abs(maxX - minX);
                    double horniMez = Math.Abs(maxX - minX);
                    rychlost[j] = (horniMez - dolniMez) * _rnd.NextDouble() + dolniMez;
                }
                maxswarm[i] = new MaxParticle(pozice, fitness, rychlost, pozice, fitness);

                // test, jestli je inicializovaná pozice nejlepší globální
                if (maxswarm[i].fitness > bestGlobalFitness)
                {
                    bestGlobalFitness = maxswarm[i].fitness;
                    // bestGlobalPozice must already hold pocetDimenzi elements, or CopyTo throws.
                    // The strict comparison keeps the earliest particle on ties.
                    maxswarm[i].pozice.CopyTo(bestGlobalPozice, 0);
                }
            }

            // Later velocity clamping uses plus or minus maxX, not the range width, so with -5..5
            // updated velocities stay within [-5, 5] although initial ones may reach 10.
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

            // Runs for pocetIteraci iterations.
            while (iteraci < pocetIteraci)
            {
                // iteraci is not reset here, so a second call to psoLoop continues counting from
                // where the first stopped.
                iteraci += 1;
                // Scratch buffers are allocated once per iteration and shared by every particle in
                // it.
                double[] novaRychlost = new double[pocetDimenzi];
                double[] novaPozice = new double[pocetDimenzi];
                for (int i = 0; i < maxswarm.Length; ++i) // pro každou částici
                {
                    // Maximalizační varianta PSO s individuálně zjištěnými rychlostmi částic
                    maxswarm[i].MaximalizeUpdateRychlost(ref maxswarm[i], this, ref novaRychlost, ref novaPozice, ref bestGlobalPozice, ref bestGlobalFitness);
                }
                // vypis progresu behu v reseni
                if (iteraci % 5 == 0)
                {
                    // With pocetIteraci = 12, particle 0 is logged after iterations 5 and 10 only.
                    reseni += System.Environment.NewLine;
                    reseni += "Iterace " + iteraci;
                    reseni += System.Environment.NewLine;
                    reseni += maxswarm[0].ToString(); // čísla 0 pro ukázku pohybu náhodně vybrané částice
                }

                // The window is closed and the loop left when the bar reaches 100, on the last
                // iteration.
                pbar = SetPBValue();
                f.nastav(pbar);
                f.Refresh();
                if (f.vratpBar() == 100)
                {
                    f.Dispose();
                    f.Close();
                    break;
                }
            }

            if (sekvence != "")
            {
                reseni += System.Environment.NewLine;
                reseni = reseni + "Nejdelší nalezená podsekvence " + sekvence;
                reseni += System.Environment.NewLine;
                for (int i = 0; i < vypis.Length; i++)
                {
                    // Matching lines are reported with 1-based numbers and collected in
                    // spolecneRadky as "3, 7, ", keeping the trailing separator.
                    if (vypis[i].Contains(sekvence))
                    {
                        vypis[i] = vypis[i].Replace(" ", "");
                        reseni += "Obsažena v sekvenci na řádku " + (i + 1);
                        spolecneRadky += (i + 1) + ", ";
                        reseni += System.Environment.NewLine;
                    }
                    // Every vypis entry is emptied after the scan, matched or not.
                    vypis[i] = "";
                }
                reseni += System.Environment.NewLine;
            }
            reseni += "Nejlepší nalezená pozice ";
            for (int i = 0; i < bestGlobalPozice.Length; i++)
                reseni += bestGlobalPozice[i] + " | ";
            reseni += System.Environment.NewLine;
            reseni += "Nejvyšší dosažené fitness ze všech částic " + bestGlobalFitness;
            reseni += System.Environment.NewLine;
            bestValue = bestGlobalFitness;
        }


    } // class MaxSwarm
} // namespace
