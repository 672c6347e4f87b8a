/*
 * Declares the callback delegates for state changes and events, and the interfaces for objects
 * that save to a file path, announce state changes or expose a SolnonexAddress.
 */
using System;
using Ralvotor.Solnonex.Communications.Events;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex
{
    public delegate void SolnonexStateChangeHandler(SolnonexObject sender);

    public delegate void SolnonexEventHandler(SolnonexEvent ev);

    public interface ISaveable
    {
        /// <summary>
        /// Reports success as a bool rather than throwing.
        /// </summary>
        bool SaveToDisk(string fileLoc);
    }

    public interface IStateNotifier
    {
        event SolnonexStateChangeHandler StateNotifier;
    }

    public interface IAddressable
    {
        SolnonexAddress Address { get; }
    }
}
