using System;
using System.Collections.Generic;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// The built-in plugin names of a comma-separated list such as "js,as3".
    /// </summary>
    public class PluginsList
    {
        private readonly List<string> _plugins = new List<string>();

        public List<string> Plugins
        {
            get { return _plugins; }
        }

        public void Reset()
        {
            _plugins.Clear();
        }

        /// <summary>
        /// Adds each non-empty name of the list, trimmed. Empty entries are skipped.
        /// </summary>
        public void ParsePluginsList(string list)
        {
            if (list == null)
                return;
            foreach (string name in list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (name.Trim().Length > 0)
                    _plugins.Add(name.Trim());
            }
        }
    }
}
