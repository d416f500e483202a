/*
 * Scans the arguments once for the /AlwaysRun switch and matches whole arguments in any case, so
 * "/alwaysrun" counts but "/AlwaysRun:1" does not. A null array throws.
 */
using System;

namespace SmartAudio.Core
{
    /// <summary>
    /// The program's command line
    /// </summary>
    public class CmdLine
    {
        #region CmdLine ()
        public CmdLine(string[] args)
        {
            ShouldAlwaysRun = Array.Exists(args, delegate(string arg) { return string.Equals(arg, "/AlwaysRun", StringComparison.OrdinalIgnoreCase); });
        }
        #endregion

        public bool ShouldAlwaysRun { get; private set; }
    }
}
