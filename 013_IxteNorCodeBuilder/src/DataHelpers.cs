using System;
using ixteNor;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Lenient conversions between setting values and the texts shown in the form. A value that
    /// cannot be converted gives the type's default (false, 0, "") instead of throwing.
    /// </summary>
    public static class DataHelpers
    {
        public static bool GetBoolean(object value)
        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        public static int GetInt(object value)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        public static double GetDouble(object value)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The value's text in the current culture; null gives "".
        /// </summary>
        public static string GetString(this object value)
        {
            return Convert.ToString(value) ?? "";
        }

        /// <summary>
        /// The name the engine gives the built-in plugin (CorePlugin.Name).
        /// </summary>
        public static string GetString(BuiltInPluginType plugin)
        {
            return plugin == BuiltInPluginType.JAVASCRIPT_CONNECTOR ? Constants.BuiltInPlugins.JS_PLUGIN : Constants.BuiltInPlugins.AS3_PLUGIN;
        }

        /// <summary>
        /// A DateTime as a short date; null or anything else gives "".
        /// </summary>
        public static string DateToString(object value)
        {
            return value is DateTime ? ((DateTime)value).ToShortDateString() : "";
        }

        public static bool ParseInt(string value, out int number)
        {
            return int.TryParse(value, out number);
        }

        public static bool ParseDouble(string value, out double number)
        {
            return double.TryParse(value, out number);
        }

        public static int RoundInt(double value)
        {
            return (int)Math.Round(value);
        }
    }
}
