/*
 * Event arguments for the asynchronous checkVat and checkVatApprox calls. Each carries the result
 * object array together with the error, the cancel flag and the user state kept by
 * AsyncCompletedEventArgs.
 */
using System;
using System.ComponentModel;

// Results of the VIES checkVat calls (the service reference of Reference.cs), as the proxy hands them back.
public class checkVatCompletedEventArgs : AsyncCompletedEventArgs
{
    private readonly object[] results;

    public checkVatCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public object[] Results
    {
        // RaiseExceptionIfNecessary throws when the call failed or was cancelled, so Results is
        // returned only for a call that completed.
        get { RaiseExceptionIfNecessary(); return results; }
    }
}

public class checkVatApproxCompletedEventArgs : AsyncCompletedEventArgs
{
    private readonly object[] results;

    public checkVatApproxCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public object[] Results
    {
        get { RaiseExceptionIfNecessary(); return results; }
    }
}
