// Stand-in for the outside licensing library's EvaluationMonitor (not available here).
// Placeholder declared for the build; the licensing issue fills it.
using System;

namespace Draterio.Windows.Forms.v1.Common
{
    internal class EvaluationMonitor
    {
        public EvaluationMonitor(string productId) { throw new NotImplementedException(); }
        public int DaysInUse { get { throw new NotImplementedException(); } }
        public bool Invalid { get { throw new NotImplementedException(); } }
    }
}
