/*
 * Serves as a base tree node that holds a parent link, an arbitrary tag object and a list of
 * errors. The constructor subscribes two handlers to that list: the first rejects any error whose
 * ErrorType is already present, and the second points each added error back at this node.
 */
using System;

namespace Ralvotor.Dalbenia.Networking.NetTree {
    public class DalbeniaNetTreeObj {
        protected DalbeniaNetTreeObj parent = null;
        public DalbeniaNetTreeObj Parent {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// The field is public, so assigning a new collection drops the handlers subscribed in the
        /// constructor.
        /// </summary>
        public SortableCollection<DalbeniaNetTreeError> ErrorList = new SortableCollection<DalbeniaNetTreeError>();
        protected Object tag = null;
        public Object Tag {
            get { return tag; }
            set { tag = value; }
        }
        public DalbeniaNetTreeObj() {
            hookupErrValidator();
        }
        private void hookupErrValidator() {
            ErrorList.OnBeforeItemAdd += new ItemHandler(errorValidator);
            ErrorList.OnItemAdded += new ItemHandler(errorAdded);
        }
        private void errorAdded(Object sender, int index, Object validatingObj) {
            DalbeniaNetTreeError error = validatingObj as DalbeniaNetTreeError;
            // Items that are not DalbeniaNetTreeError are added without a parent being set.
            if (error != null) {
                error.Parent = this;
            }
        }
        /// <summary>
        /// Runs before each add; throwing refuses an error whose ErrorType is already in ErrorList.
        /// Items that are not DalbeniaNetTreeError pass unchecked.
        /// </summary>
        private void errorValidator(Object sender, int index, Object validatingObj) {
            DalbeniaNetTreeError error = validatingObj as DalbeniaNetTreeError;
            if (error != null) {
                if (ErrorList.Find(DalbeniaNetTreeError.ERROR_TYPE_STR, error.ErrorType) != null) {
                    throw new DalbeniaNetErrorDuplicationException();
                }
            }
        }
    }
}
