/*
 * Scope for the indentation of the message log: the indentation on entry comes back on Dispose,
 * however many steps the code inside took in.
 */
using System;
using Reporters;

namespace BACnetLibrary
{
    public class LogStep : IDisposable
    {
        bool disposed;

        public LogStep()
        {
            Reports.MessageLogStepPush(0);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Reports.MessageLogStepPop();
        }
    }
}
