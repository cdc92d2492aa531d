/*
 * Describes a value type read from a shared types XML document: its base type, value range, byte
 * size, valid range, scale, multiline flag and whether it is an enum. Static helpers check entered
 * text against such a type and translate between enum names, infos and values. The first
 * constructor call or enum lookup loads the document lazily into one static field, and every
 * instance and static method then reuses it. Lookups go through ToolFunc against type elements
 * keyed by name. Exceptions are shown in a message box and not rethrown, which leaves defaults or
 * empty results.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;

namespace ObdeNia.Solution
{
    public class BravoRix
    {
        public string Name;
        public string BaseType;
        public double MaxValue;
        public double MinValue;
        public double SizeOf;
        public double ValidMin;
        public double ValidMax;

        /// <summary>
        /// Shared by all instances and static lookups. LoadTypeFile sets it on first use, and
        /// nothing replaces it afterwards.
        /// </summary>
        private static XmlDocument doc;

        // standard types limits
        public const byte MinByte  = 0;
        public const byte MaxByte = 255;

        public const sbyte MinSByte = -128;
        public const sbyte MaxSByte = 127;

        public const short MinShort = -32768;
        public const short MaxShort = 32767;

        /// <summary>
        /// These limits span the 32-bit signed range, even though they are stored as long.
        /// </summary>
        public const long MinLong  = -2147483648L;
        public const long MaxLong = 2147483647L;

        public const float MinFloat = -3.4E+38F;
        public const float MaxFloat = 3.4E+38F;

        /// <summary>
        /// For string types these bound a length, which CheckStringType compares against, rather
        /// than a numeric value.
        /// </summary>
        public const byte MinString = 0;
        public const byte MaxString = 255;

        public const byte MinKeystring = 1;
        public const byte MaxKeystring = 100;

        /// <summary>
        /// The XmlDocument is assigned before Load. If loading fails, the field still holds an
        /// empty document, and later callers, which only check for null, never retry the load and
        /// work against the empty document.
        /// </summary>
        private static void LoadTypeFile()
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(Glob.TypesFile);
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.BravoRix! " + Loc.W("errMsgErrorLoadingTypes") + " types.xml " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool IsEnum = false;
        public int Scale = 1;
        public bool Multiline = false;

        /// <summary>
        /// The type constructor. Uses the type name (value) as parameter. 
        /// </summary>
        public BravoRix(string vtape)
        {
            // Attributes are read one after another. A parse exception skips all remaining steps,
            // so every field after the failing one keeps its initializer or zero.
            try
            {
                if (doc == null)
                    LoadTypeFile();
                Name = vtape;

                BaseType = ToolFunc.GetGenericAttribute(doc, "type", Name, "type");

                // this code reads the properties from xml file and tests it. If some property
                // doesnot present in xml, the code uses the default value.

                string str = ToolFunc.GetGenericAttribute(doc, "type", Name, "sizeof");
                // Without a sizeof attribute, SizeOf falls back to the base type's maximum. For
                // base type byte it becomes 255, which then caps max and validmax below.
                if (str != "")
                {
                    SizeOf = Int32.Parse(str, Glob.NumberFormat);
                    if (MaxValue > GetMaxValue(BaseType))
                        MaxValue = GetMaxValue(BaseType);
                }
                else
                    SizeOf = GetMaxValue(BaseType);

                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "max");
                if (str != "")
                {
                    // A max above SizeOf is clamped to it. For example, base type byte with max
                    // 300 and no sizeof gives MaxValue 255.
                    MaxValue = Single.Parse(str, Glob.NumberFormat);
                    if (MaxValue > SizeOf)
                        MaxValue = SizeOf;
                }
                else
                    MaxValue = GetMaxValue(BaseType);

                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "min");
                if (str != "")
                {
                    // A min above the base type's maximum is replaced by the base type's minimum,
                    // not clamped to the maximum.
                    MinValue = Single.Parse(str, Glob.NumberFormat);
                    if (MinValue > GetMaxValue(BaseType))
                        MinValue = GetMinValue(BaseType);
                }
                else
                    MinValue = GetMinValue(BaseType);

                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "validmax");
                if (str != "")
                {
                    // ValidMax is clamped to SizeOf in the same way as MaxValue.
                    ValidMax = Single.Parse(str, Glob.NumberFormat);
                    if (ValidMax > SizeOf)
                        ValidMax = SizeOf;
                }
                else
                    ValidMax = GetMaxValue(BaseType);

                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "validmin");
                if (str != "")
                {
                    // ValidMin follows the same replacement rule as MinValue.
                    ValidMin = Single.Parse(str, Glob.NumberFormat);
                    if (ValidMin > GetMaxValue(BaseType))
                        ValidMin = GetMinValue(BaseType);
                }
                else
                    ValidMin = GetMinValue(BaseType);

                // Scale multiplies values in CheckNumberType and ParseNumeric-style conversions,
                // and it is 1 when the attribute is absent.
                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "scale");
                if (str != "")
                {
                    Scale = Int32.Parse(str, Glob.NumberFormat);
                }
                else
                    Scale = 1;

                str = ToolFunc.GetGenericAttribute(doc, "type", Name, "multiline");
                // Only the exact lowercase text true turns this on.
                Multiline = (str == "true");

                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", Name);
                // Any child node of the type element marks the type as an enum, whatever that
                // child is named.
                IsEnum = (children != null) && (children.Count > 0);
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.BravoRix! " + Loc.W("errMsgErrorLoadingTypes") + " types.xml " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A copy constructor. Copies the parameters of the kt constructor using deep copy.
        /// </summary>
        /// <param name="kt">A type that will be copied.</param>
        ///
        public BravoRix(BravoRix kt)
        {
            // Every copied field is a value type or an immutable string, so the copy is
            // independent and needs no access to the XML document.
            Name = kt.Name;
            BaseType = kt.BaseType;
            MaxValue = kt.MaxValue;
            MinValue = kt.MinValue;
            IsEnum = kt.IsEnum;
            Scale = kt.Scale;
            SizeOf = kt.SizeOf;
            ValidMin = kt.ValidMin;
            ValidMax = kt.ValidMax;
            Multiline = kt.Multiline;
        }

        /// <summary>
        /// Lists the infos of the enum items of the given type.
        /// </summary>
        public static List<string> ListEnumInfos(string ename)
        {
            List<string> result = new List<string>();
            try
            {
                if (doc == null)
                    LoadTypeFile();
                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", ename);
                // Only children named enum contribute, and their info attributes are returned in
                // document order. If ToolFunc.GenericAttributeChilds returns null, the foreach
                // throws, and the catch shows a message box and returns the empty list.
                foreach (XmlNode n in children)
                    if (n.Name == "enum")
                        result.Add(ToolFunc.GetNodeAttribute(n, "info"));
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.ListEnumInfos! " + Loc.W("errMsgErrorLoadingTypeEnums") + " " + ename + " " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        public static string[] ListBoolInfos()
        {
            // Index 0 holds the localized true text and index 1 the localized false text.
            string[] result = new string[2];
            result[0] = Loc.W("boolTrue");
            result[1] = Loc.W("boolFalse");
            return result;
        }

        public static string GetBoolEnumValue(string ename)
        {
            // Any text other than the localized true word, including empty text, maps to false.
            if (ename == Loc.W("boolTrue"))
                return "true";
            else
                return "false";
        }

        public static string GetBoolLocalizedName(bool value)
        {
            if (value)
                return Loc.W("boolTrue");
            else
                return Loc.W("boolFalse");
        }

        /// <summary>
        /// Finds value for passed enum name and type.
        /// </summary>
        public static string GetEnumValue(BravoRix type, string ename)
        {
            string result = String.Empty;
            string tname = type.Name;
            try
            {
                if (doc == null)
                    LoadTypeFile();
                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", tname);
                // The first child whose name attribute equals ename wins. With no match the result
                // stays empty.
                foreach (XmlNode n in children)
                    if (ToolFunc.GetNodeAttribute(n, "name") == ename)
                    {
                        result = ToolFunc.GetGenericAttribute(n, ename, "value");
                        break;
                    }
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.GetEnumValue! " + Loc.W("errMsgErrorLoadingTypeEnums") + " " + ename + " " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Finds name for passed enum info and type.
        /// </summary>
        /// 
        public static string GetEnumName(BravoRix type, string einfo)
        {
            string result = String.Empty;
            string tname = type.Name;
            try
            {
                if (doc == null)
                    LoadTypeFile();
                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", tname);
                // Matches on the info attribute and returns that first child's name, the reverse
                // of GetEnumInfo.
                foreach (XmlNode n in children)
                    if (ToolFunc.GetNodeAttribute(n, "info") == einfo)
                    {
                        result = ToolFunc.GetNodeAttribute(n, "name");
                        break;
                    }
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.GetEnumName! " + Loc.W("errMsgErrorLoadingTypeEnums") + " " + einfo + " " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        public static string GetEnumNameByValue(BravoRix type, string val)
        {
            // Chains two lookups: value to info, then info to name. For an unknown value the info
            // is empty, and the name search then runs with an empty info.
            return GetEnumName(type, GetEnumInfoByValue(type.Name, val));
        }

        public static string GetEnumInfo(string tname, string ename)
        {
            string result = string.Empty;
            try
            {
                if (doc == null)
                    LoadTypeFile();
                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", tname);
                foreach (XmlNode n in children)
                    if (ToolFunc.GetNodeAttribute(n, "name") == ename)
                    {
                        result = ToolFunc.GetGenericAttribute(n, ename, "info");
                        break;
                    }
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.GetEnumInfo! " + Loc.W("errMsgErrorLoadingTypeEnums") + " " + ename + " " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        public static string GetEnumInfoByValue(string tname, string val)
        {
            string result = string.Empty;

            try
            {
                if (doc == null)
                    LoadTypeFile();
                XmlNodeList children = ToolFunc.GenericAttributeChilds(doc, "type", tname);

                foreach (XmlNode n in children)
                {
                    // Values are compared through ToolFunc.CompareNumericString, not by plain
                    // string equality.
                    if (ToolFunc.CompareNumericString(ToolFunc.GetNodeAttribute(n, "value"), val))
                    {
                        result = ToolFunc.GetNodeAttribute(n, "info");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("BravoRix.GetEnumInfo! " + Loc.W("errMsgErrorLoadingTypeEnums") + " " + val + " " + Environment.NewLine + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Check if the value passed is in the range and is acceptable to the desired type.
        /// </summary>
        public static bool CheckNumberType(string stval, BravoRix sttype, bool scaleIt, out string message)
        {
            message = "";
            double result;
            NumberStyles style = NumberStyles.Any;
            bool parsedOk = false;
            // A leading # marks hexadecimal input. For example, #FF parses as the integer 255 and
            // then goes through the same scaling and checks as decimal input.
            if (stval.StartsWith("#"))
            {
                style = NumberStyles.HexNumber;
                stval = stval.Remove(0, 1);
                int hexint = 0;
                parsedOk = int.TryParse(stval, style, Glob.NumberFormat, out hexint);
                result = hexint;
            }
            else
            {
                style = NumberStyles.Any;
                parsedOk = double.TryParse(stval, style, Glob.NumberFormat, out result);
            }

            if (parsedOk)
            {
                // With scaleIt, the entered number is multiplied by Scale before checking;
                // otherwise it is checked as given.
                if (scaleIt)
                    result = result * sttype.Scale;

                // The bounds are always multiplied by Scale. Example: with Scale 10, MinValue 0
                // and MaxValue 25, input 2.5 with scaleIt becomes 25 and passes, while 300 without
                // scaling exceeds 250 and fails. Because the comparisons are negated, a NaN result
                // also fails.
                if ((!(result >= (sttype.MinValue * sttype.Scale)) || !(result <= (sttype.MaxValue * sttype.Scale))))
                {
                    message = Loc.W("errMsgOutOfRange") + " " + String.Format("{0:g} .. {1:g}", sttype.MinValue, sttype.MaxValue);
                    return false;
                }
                else if ((sttype.BaseType != "float") && (result != (int)result))
                {
                    message = Loc.W("errMsgMustBeWholeNumber");
                    if (scaleIt)
                        message += " (po vynásobení " + sttype.Scale + ")";
                    return false;
                }
            }
            else
            {
                message = Loc.W("errMsgMustBeNumber");
                return false;
            }
            return true;
        }

        public static bool CheckBoolValue(string stval, out string message)
        {
            message = "";

            // Accepts any text that ToolFunc.IsTrue or ToolFunc.IsFalse recognizes.
            if (ToolFunc.IsFalse(stval) || ToolFunc.IsTrue(stval))
                return true;
            else
            {
                message = Loc.W("errMsgMustBeSet");
                return false;
            }
        }

        /// <summary>
        /// Check if the value passed is in the range and is acceptable to the desired type. 
        /// </summary>
        public static bool CheckStringType(string stval, BravoRix sttype, out string message)
        {
            message = "";
            // Allows .NET word characters (Unicode letters, digits, underscore), whitespace and
            // the listed punctuation. Because of the asterisk it also matches an empty string.
            var regexItem = new System.Text.RegularExpressions.Regex("^[\\w\\s\\`\\~\\!\\@\\$\\#\\%\\^\\&\\*\\(\\)\\-\\=\\+\\|\\\\\\[\\]\\{\\}\\;\\'\\:\\\"\\,\\.\\/\\<\\>\\?]*$");
            // Requires one or more word characters and nothing else, so spaces and punctuation are
            // rejected.
            var regexKey = new System.Text.RegularExpressions.Regex("^[\\w]+$");

            // The length must be at most SizeOf - 1 and at least MinValue. For example, SizeOf 20
            // with MinValue 1 accepts 1 to 19 characters.
            if ((stval.Length > (sttype.SizeOf - 1)) || (stval.Length < sttype.MinValue))
            {
                message = Loc.W("errMsgIlegalLength") + " " + String.Format("{0:0} - {1:0}", sttype.MinValue, sttype.MaxValue);
                return false;
            }
            else if (sttype.BaseType == "string" && !regexItem.IsMatch(stval))
            {
                message = Loc.W("errMsgIlegalChars");
                return false;
            }
            else if (sttype.BaseType == "keystring" && !regexKey.IsMatch(stval))
            {
                message = Loc.W("errMsgIlegalKeyChars");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the BravoRix is numeric.
        /// </summary>
        public static bool IsNumeric(BravoRix kt)
        {
            // Only these five base types count as numeric; bool, string, keystring and any other
            // name do not.
            if (kt.BaseType == "byte" || kt.BaseType == "sbyte" || kt.BaseType == "short" || kt.BaseType == "long" || kt.BaseType == "float")
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns minimal value for data type, i.e.: byte => 0; sbyte => -128; short => -32768, long(int) => -2.147.483.648. float => -3.4E+38. For string 0 ; keystring 1. 
        /// </summary>
        /// <param name="btype"></param>
        /// <returns></returns>
        public static float GetMinValue(string btype)
        {
            // Unknown names, and null, fall to the default case and get the byte minimum, 0.
            switch (btype)
            {
                case "byte":
                    return MinByte;
                case "sbyte":
                    return MinSByte;
                case "short":
                    return MinShort;
                case "long":
                    return MinLong;
                case "float":
                    return MinFloat;
                case "string":
                    return MinString;
                case "keystring":
                    return MinKeystring;
                default:
                    return MinByte;
            }
        }
        /// <summary>
        /// Returns maximal value for data type, i.e byte => 255; sbyte => 127; short => 32767, long(int) =>  2.147.483.647. float => 3.4E+38. For string 255; keystring 100.
        /// </summary>
        /// <param name="btype"></param>
        /// <returns></returns>
        public static float GetMaxValue(string btype)
        {
            // As in GetMinValue, unknown names get the byte maximum, 255.
            switch (btype)
            {
                case "byte":
                    return MaxByte;
                case "sbyte":
                    return MaxSByte;
                case "short":
                    return MaxShort;
                case "long":
                    return MaxLong;
                case "float":
                    return MaxFloat;
                case "string":
                    return MaxString;
                case "keystring":
                    return MaxKeystring;
                default:
                    return MaxByte;
            }
        }

    }
}
