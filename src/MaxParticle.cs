/*
 * Moves one maximising particle a step. Each velocity component mixes inertia with random pulls
 * toward the particle's own best and the global best, and is clamped to [minR, maxR]. The position
 * follows and is clamped to [minX, maxX]. The new position is scored with the swarm's function,
 * and the personal and global bests are replaced only on a strictly higher fitness, so ties keep
 * the older best. The global best is passed by reference and changed in place, so the caller sees
 * it as soon as the call returns.
 */
namespace PSOCore
{
    /// <summary>
    /// Maximising particle: higher fitness is better for both the personal and the global best.
    /// </summary>
    class MaxParticle : Particle
    {
        public MaxParticle(double[] position, double fitness, double[] velocity, double[] bestPosition, double bestFitness)
        : base(position, fitness, velocity, bestPosition, bestFitness)
        {
        }

        public void MaximalizeUpdateRychlost(ref MaxParticle actualParticle, MaxSwarm swarm, ref double[] newVelocity, ref double[] newPosition, ref double[] bestGlobalPosition, ref double bestGlobalFitness)
        {
            double r1, r2;
            for (int j = 0; j < actualParticle.rychlost.Length; ++j)
            {
                r1 = _rnd.NextDouble();
                r2 = _rnd.NextDouble();
                // the same step as MinParticle's, clamped to [minR, maxR]
                newVelocity[j] = (Swarm.vaha * actualParticle.rychlost[j]) + (Swarm.constP * r1 * (actualParticle.bestPozice[j] - actualParticle.pozice[j])) + (Swarm.constG * r2 * (bestGlobalPosition[j] - actualParticle.pozice[j]));
                if (newVelocity[j] < swarm.minR) newVelocity[j] = swarm.minR;
                else if (newVelocity[j] > swarm.maxR) newVelocity[j] = swarm.maxR;
            }
            // Copying rather than assigning keeps the particle's arrays apart from the scratch
            // arrays that the caller still holds.
            newVelocity.CopyTo(actualParticle.rychlost, 0);

            // uprava pozice podle nove rychlosti, v mezich [minX, maxX]
            for (int j = 0; j < actualParticle.pozice.Length; ++j)
            {
                newPosition[j] = actualParticle.pozice[j] + newVelocity[j];
                if (newPosition[j] < Swarm.minX) newPosition[j] = Swarm.minX;
                else if (newPosition[j] > Swarm.maxX) newPosition[j] = Swarm.maxX;
            }
            newPosition.CopyTo(actualParticle.pozice, 0);

            // vypocita se nove fitness, vetsi je lepsi
            double newFitness = swarm.fn.Function(newPosition);
            actualParticle.fitness = newFitness;
            if (newFitness > actualParticle.bestFitness)
            {
                newPosition.CopyTo(actualParticle.bestPozice, 0);
                actualParticle.bestFitness = newFitness;
            }
            if (newFitness > bestGlobalFitness)
            {
                newPosition.CopyTo(bestGlobalPosition, 0);
                bestGlobalFitness = newFitness;
            }
        }
    }
}
