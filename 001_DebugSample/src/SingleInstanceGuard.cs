/*
 * Takes a named system mutex without waiting. If another holder already has it, the constructor
 * throws. The finalizer closes the handle.
 */
using System;
using System.Threading;

internal sealed class SingleInstanceGuard
{
    private readonly Mutex mutex = new Mutex(false, StringResolver.DecodeString(1182650861));

    // Methods
    public SingleInstanceGuard()
    {
        if (!this.mutex.WaitOne(0, false))
        {
            throw new ApplicationException(StringResolver.DecodeString(1182650884) + Environment.NewLine);
        }
    }

    ~SingleInstanceGuard()
    {
        this.mutex.Close();
    }
}
