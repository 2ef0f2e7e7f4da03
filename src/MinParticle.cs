/*
 * Moves one particle of a minimising swarm a single step and records any improvement in its
 * personal best and in the swarm's global best. Inertia, attraction constants and position bounds
 * come from Swarm statically, while velocity bounds and the objective come from the passed swarm.
 */
namespace PSOCore
{
    class MinParticle : Particle
    {
        public MinParticle(double[] position, double fitness, double[] velocity, double[] bestPosition, double bestFitness)
        : base(position, fitness, velocity, bestPosition, bestFitness)
        {
        }

        public void MinimizeUpdateRychlost(ref MinParticle actualParticle, MinSwarm swarm, ref double[] newVelocity, ref double[] newPosition, ref double[] bestGlobalPosition, ref double bestGlobalFitness)
        {
            double r1, r2;
            for (int j = 0; j < actualParticle.rychlost.Length; ++j)
            {
                r1 = _rnd.NextDouble();
                r2 = _rnd.NextDouble();
                // Inertia plus pulls toward the personal and global bests, with fresh random
                // factors per dimension. With weight 0.5, both constants 1, r1 = r2 = 0.5, v = 2,
                // x = 1, personal best 3 and global best 0, this gives 1 + 1 - 0.5 = 1.5.
                newVelocity[j] = (Swarm.vaha * actualParticle.rychlost[j]) + (Swarm.constP * r1 * (actualParticle.bestPozice[j] - actualParticle.pozice[j])) + (Swarm.constG * r2 * (bestGlobalPosition[j] - actualParticle.pozice[j]));
                if (newVelocity[j] < swarm.minR) newVelocity[j] = swarm.minR;
                else if (newVelocity[j] > swarm.maxR) newVelocity[j] = swarm.maxR;
            }

            // Scratch arrays must match the particle's dimension count: the loops run over the
            // particle's arrays, but CopyTo copies the whole scratch array.
            newVelocity.CopyTo(actualParticle.rychlost, 0);

            // uprava pozice podle nove rychlosti
            for (int j = 0; j < actualParticle.pozice.Length; ++j)
            {
                newPosition[j] = actualParticle.pozice[j] + newVelocity[j];
                if (newPosition[j] < Swarm.minX) newPosition[j] = Swarm.minX;
                else if (newPosition[j] > Swarm.maxX) newPosition[j] = Swarm.maxX;
            }
            newPosition.CopyTo(actualParticle.pozice, 0);

            // vypocita se nove fitness a provedou se prislusne zmeny v particuli. 
            double newFitness = swarm.fn.Function(newPosition);
            actualParticle.fitness = newFitness;
            if (newFitness < actualParticle.bestFitness)
            {
                newPosition.CopyTo(actualParticle.bestPozice, 0);
                actualParticle.bestFitness = newFitness;
            }
            // The global best is written through ref, so particles updated later in the same
            // iteration already steer toward it.
            if (newFitness < bestGlobalFitness)
            {
                newPosition.CopyTo(bestGlobalPosition, 0);
                bestGlobalFitness = newFitness;
            }
        }
    }
}
