/*
 * Implements IDisposable for use in a using block; its constructor and Dispose contain no
 * statements.
 */
using System;
using System.Diagnostics;

namespace Timing
{
    internal class ScopedTimer : IDisposable
    {
        Stopwatch stopwatch;
        string label;

        public ScopedTimer(string label)
        {
        }

        public void Dispose()
        {
        }
    }
}
