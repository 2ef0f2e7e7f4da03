/*
 * Runs whole swarms on the sphere and sequence functions and checks both the numbers and the text
 * report, then checks each fitness function at worked points. Every run goes through Run, which
 * initialises before looping. Each test first empties Swarm.sekvence, because the sequence
 * function only ever lengthens it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PSOCore;
using Xunit;

// Swarm's parameters, sekvence and vypis are static: no test may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSOCore.Tests
{
    /// <summary>
    /// Minimising, maximising and sequence runs through the swarms, then the fitness functions.
    /// </summary>
    public class SwarmTests
    {
        private static Swarm Run(Swarm swarm, int fce)
        {
            swarm.inicializace(fce);
            swarm.psoLoop();
            // the progress window reaches 100 on the last iteration and is closed
            Assert.Empty(Application.OpenForms);
            return swarm;
        }

        private static void AssertReport(Swarm swarm)
        {
            Assert.Contains("Průběh výpočtu", swarm.reseni);
            Assert.Contains("Iterace 5" + Environment.NewLine + "Rychlost ", swarm.reseni);
            // Expects the best position in the report written the way Particle lists coordinates,
            // each followed by " | ".
            Assert.Contains("Nejlepší nalezená pozice " + swarm.bestGlobalPozice[0] + " | ", swarm.reseni);
            Assert.Contains("Nejvyšší dosažené fitness ze všech částic " + swarm.bestValue, swarm.reseni);
        }

        [Fact]
        public void MinimisingRunFindsTheSpheresMinimum()
        {
            Swarm.sekvence = "";
            Swarm swarm = Run(new MinSwarm(2, 30), 0);
            AssertReport(swarm);
            Assert.InRange(swarm.bestValue, 0, 1e-4);
            // Exact equality: bestValue must be the sphere's value at bestGlobalPozice itself.
            Assert.Equal(swarm.bestValue, new FunctionBase(0).Function(swarm.bestGlobalPozice));
        }

        [Fact]
        public void MaximisingRunFindsTheSpheresCorner()
        {
            Swarm.sekvence = "";
            Swarm swarm = Run(new MaxSwarm(3, 30), 0);
            AssertReport(swarm);
            // The sphere's maximum on [-5, 5]³ is 3 × 25 = 75, reached only at the corners, which
            // the position clamp to minX and maxX lets particles hit exactly.
            Assert.Equal(75, swarm.bestValue, 6);
            Assert.All(swarm.bestGlobalPozice, x => Assert.Equal(5, Math.Abs(x), 3));
            // Expects no sequence section from a run of the sphere function.
            Assert.DoesNotContain("Nejdelší nalezená podsekvence", swarm.reseni);
        }

        [Fact]
        public void SequenceRunReportsTheLongestSharedPiece()
        {
            Swarm.sekvence = "";
            // CDEF is the longest piece of the first line that another line also holds; the third
            // line lacks it, so rows 1, 2 and 4 are expected, counting from 1 with the first line
            // included.
            Swarm.vypis = new[] { "ABCDEFGH", "xxCDEFyy", "qqqqqqqq", "zzzzCDEF" };
            Swarm swarm = Run(new MaxSwarm(2, 30), 3);
            Assert.Contains("Nejdelší nalezená podsekvence CDEF" + Environment.NewLine
                + "Obsažena v sekvenci na řádku 1" + Environment.NewLine
                + "Obsažena v sekvenci na řádku 2" + Environment.NewLine
                + "Obsažena v sekvenci na řádku 4" + Environment.NewLine, swarm.reseni);
            // Each row number is followed by ", ", the last one too.
            Assert.Equal("1, 2, 4, ", swarm.spolecneRadky);
            Assert.Equal(4, swarm.bestValue);
        }

        [Fact]
        public void SequenceRunWithoutSharedCharactersLeavesTheSectionOut()
        {
            Swarm.sekvence = "";
            // No character of "abc" occurs in the other lines, so every piece, empty or not,
            // scores 0.
            Swarm.vypis = new[] { "abc", "xyz", "uvw" };
            Swarm swarm = Run(new MaxSwarm(2, 30), 3);
            Assert.DoesNotContain("Nejdelší nalezená podsekvence", swarm.reseni);
            Assert.Equal("", swarm.spolecneRadky);
            // A best value of 0 goes with the missing section, since no piece ever scored above
            // zero.
            Assert.Equal(0, swarm.bestValue);
        }

        [Fact]
        public void FunctionsGiveTheirValuesAtKnownPoints()
        {
            Assert.Equal(5, new FunctionBase(0).Function(new double[] { 1, -2 }));
            Assert.Equal(0, new FunctionBase(1).Function(new double[] { 1, 1, 1 }), 10);
            Assert.Equal(101, new FunctionBase(1).Function(new double[] { 0, 1 }), 10);
            Assert.Equal(0, new FunctionBase(2).Function(new double[] { 0, 0 }), 10);
            Assert.Equal(2, new FunctionBase(2).Function(new double[] { 1, -1 }), 10);
            // Expects an unknown function number to be rejected when the swarm is initialised.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MinSwarm(2, 30).inicializace(9));

            // sequence function: -2.5 and 2.5 on [-5, 5] mark positions 2 and 6 of 8, in either
            // order; a piece no other line holds scores 0 and leaves sekvence alone
            Swarm.sekvence = "";
            Swarm.vypis = new[] { "ABCDEFGH", "xxCDEFyy" };
            Assert.Equal(4, new FunctionBase(3).Function(new double[] { 2.5, -2.5 }));
            Assert.Equal("CDEF", Swarm.sekvence);
            Assert.Equal(0, new FunctionBase(3).Function(new double[] { -5, 5 }));
            Assert.Equal("CDEF", Swarm.sekvence);
        }
    }
}
