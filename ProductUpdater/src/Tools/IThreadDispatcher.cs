/*
 * Takes an Action to run through a single Invoke method.
 */
using System;

namespace ProductUpdater.Tools
{
    public interface IThreadDispatcher
    {
        void Invoke(Action action);
    }
}
