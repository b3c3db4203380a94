using System;
using System.Linq;

namespace ManageProject.Helpers
{
    /// <summary>
    /// Prepares file dialog filters ("label|patterns|label|patterns...") for the dialogs.
    /// </summary>
    public class FileMaskHelper
    {
        /// <summary>
        /// Each pattern also stands in lower and upper case: Mono's file dialog matches names
        /// case-sensitively, Windows' dialog selects the same files either way. Labels stay as
        /// they are.
        /// </summary>
        static public string WidenCase(string _fileMask)
        {
            string[] _maskParts = _fileMask.Split('|');
            for (int i = 1; i < _maskParts.Length; i += 2)
            {
                _maskParts[i] = String.Join(";", new[] { _maskParts[i], _maskParts[i].ToLower(), _maskParts[i].ToUpper() }.Distinct());
            }
            return String.Join("|", _maskParts);
        }
    }
}
