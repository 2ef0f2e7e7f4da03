using System;

namespace PSOCore
{
    /// <summary>
    /// Common base of MinParticle and MaxParticle: current and best position, speed and fitness.
    /// </summary>
    class Particle
    {
        public double[] pozice;
        public double fitness;
        public double[] rychlost;
        public double[] bestPozice;
        public double bestFitness;

        // seeded from the swarms' Random, so that the two do not draw the same numbers
        protected static Random _rnd = new Random(Swarm._rnd.Next());

        public Particle(double[] position, double fitness, double[] velocity, double[] bestPosition, double bestFitness)
        {
            pozice = (double[])position.Clone();
            this.fitness = fitness;
            rychlost = (double[])velocity.Clone();
            bestPozice = (double[])bestPosition.Clone();
            this.bestFitness = bestFitness;
        }

        public override string ToString()
        {
            string s = "Rychlost ";
            for (int i = 0; i < rychlost.Length; i++)
                s += rychlost[i] + " | ";
            s += System.Environment.NewLine;
            s += "Pozice ";
            for (int i = 0; i < pozice.Length; i++)
                s += pozice[i] + " | ";
            s += System.Environment.NewLine;
            return s;
        }
    }
}
