/*
 * Holds a named symbol with a numeric value and a kind, and prints as its name alone, so a symbol
 * shows up in lists and text as just that name.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ObdeNia.MyMath
{
    //***************************************************************************
    // Symbol data structure
    //***************************************************************************

    public struct Symbol
    {
        public string m_name;
        public double m_value;
        public SymbolType m_type;

        public override string ToString()
        {
            return m_name;
        }
    }

}
