/*
 * Lists the selectable weight units, each with its factor from kilograms stored as invariant text.
 * PortInfo is a plain holder for a serial port's name, channel and info.
 */
using System.Globalization;

namespace App
{
    /// <summary>
    /// Weight unit choice: name, symbol and the factor from kilograms.
    /// </summary>
    public sealed class UnitOption
    {
        /// <summary>
        /// Worked example: 1500 kg times Factor 0.001 gives 1.5 t, and times 2.20462 gives about
        /// 3306.9 lb.
        /// </summary>
        public static readonly UnitOption[] All = new UnitOption[]
        {
            new UnitOption("Kilogramm", "kg", "1"),
            new UnitOption("Tonne", "t", "0.001"),
            new UnitOption("Pfund", "lb", "2.20462")
        };

        public readonly string Name;
        public readonly string Symbol;
        public readonly string FactorText;

        public UnitOption(string name, string symbol, string factorText)
        {
            Name = name;
            Symbol = symbol;
            FactorText = factorText;
        }

        public float Factor
        {
            // Parsed on every read with the invariant culture, so "0.001" keeps its dot as the
            // decimal separator on any system locale.
            get { return float.Parse(FactorText, CultureInfo.InvariantCulture); }
        }

        public override string ToString()
        {
            return Name + " (" + Symbol + ")";
        }
    }

    /// <summary>
    /// Describes a serial port.
    /// </summary>
    public sealed class PortInfo
    {
        public string Name;
        public int Channel;
        public string Info;
    }
}
