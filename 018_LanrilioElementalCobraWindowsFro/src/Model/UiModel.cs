/*
 * Defines event argument classes that carry a value from an event's raiser to its handlers: old
 * and new text, a URL, a token string to insert, and a synchronisation status. Each value is set
 * in the constructor; only TokenString has a setter, and it is protected, for subclasses.
 */
using System;
using Lanrilio.Elemental.Cobra.Common;
using GalaSoft.MvvmLight;


namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class TextChangedEventArgs: EventArgs
    {
        public TextChangedEventArgs(string oldValue, string newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public string OldValue { get; }
        public string NewValue { get; }
    }

    public class UrlChangedEventArgs : EventArgs
    {
        public UrlChangedEventArgs(string url)
        {
            this.Url = url;
        }

        public string Url { get; }
    }

    public class InsertTokenEventArgs : EventArgs
    {
        public InsertTokenEventArgs(string tokenString)
        {
            this.TokenString = tokenString;
        }

        public string TokenString { get; protected set; }
    }

    public class SynchronisationStatusChangedEventArgs : EventArgs
    {
        public SynchronisationStatusChangedEventArgs(SynchronisationStatus synchronisationStatus)
        {
            this.SynchronisationStatus = synchronisationStatus;
        }

        public SynchronisationStatus SynchronisationStatus { get; }
    }
}
