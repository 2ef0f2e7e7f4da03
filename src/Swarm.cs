using System;

namespace PSOCore
{
    /// <summary>
    /// Common base of MinSwarm and MaxSwarm: the run's parameters, the text report and the
    /// progress of the run.
    /// </summary>
    public abstract class Swarm
    {
        // parametry behu, caller je muze nastavit pred behem
        public static double minX = -5;
        public static double maxX = 5;
        public static double vaha = 0.729; // setrvacnost
        public static double constP = 1.49445; // tah k vlastni nejlepsi pozici
        public static double constG = 1.49445; // tah k nejlepsi globalni pozici
        public static int pocetIteraci = 100;

        // sekvencni uloha: radky sekvenci a nejdelsi nalezena spolecna podsekvence
        public static string sekvence = "";
        public static string[] vypis;

        public FunctionBase fn;
        public int pocetDimenzi;
        public double minR;
        public double maxR;
        public int iteraci;
        public int pbar;
        public string reseni = "";
        public string spolecneRadky = "";
        public double bestValue;
        public double[] bestGlobalPozice;

        protected internal static Random _rnd = new Random();

        public Swarm(int dim, int numberParticles)
        {
            pocetDimenzi = dim;
            bestGlobalPozice = new double[dim];
        }

        public abstract void inicializace(int fce);

        public abstract void psoLoop();

        // progres v procentech, 100 v posledni iteraci
        public int SetPBValue()
        {
            return iteraci * 100 / pocetIteraci;
        }
    }
}
