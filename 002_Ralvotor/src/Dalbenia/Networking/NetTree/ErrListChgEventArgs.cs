namespace Ralvotor.Dalbenia.Networking.NetTree
{
    using System;

    /// <summary>
    /// Event data carrying the one error whose change raised the error-list event. The error is
    /// fixed at construction.
    /// </summary>
    public class ErrListChgEventArgs : EventArgs
    {
        private DalbeniaNetTreeError error;

        public ErrListChgEventArgs(DalbeniaNetTreeError err)
        {
            this.error = err;
        }

        public DalbeniaNetTreeError Error
        {
            get
            {
                return this.error;
            }
        }
    }
}
