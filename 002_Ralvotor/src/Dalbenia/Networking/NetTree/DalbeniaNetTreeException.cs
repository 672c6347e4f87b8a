/*
 * Defines a tree of exception types for network-tree errors. Under the base type sit two families:
 * "max exceeded" types for links, sites and AHS entries, and "duplication" types for links, sites,
 * AHS entries and errors. A handler can catch a whole family through its intermediate class, or
 * everything through the base. The only extra state in the tree is the AHS_DUP_EX_TYPE value
 * carried by the AHS duplication exception; every other type just passes an optional message to
 * its base.
 */
using System;

namespace Ralvotor.Dalbenia.Networking.NetTree
{
	/// <summary>
	/// Dalbenia NetTree Exceptions are thrown anytime there is an unexpected network condition.  Dalbenia NetTree
	/// exceptions are not expected to be caught, but to behave as asserts in a release build.  It is preferred
	/// that if an Dalbenia NetTree exception is seen, that an error report is created and sent to Ralvotor via the
	/// Zendesk online issue tracker.
	/// </summary>
	public class DalbeniaNetTreeException : Exception
	{
        /// <summary>
        /// Without a message, Message falls back to the default text that System.Exception
        /// supplies.
        /// </summary>
        public DalbeniaNetTreeException()
        {
        }

        public DalbeniaNetTreeException(string message)
            : base(message)
        {
        }
	}

	/// <summary>
	/// Common parent of the five limit exceptions, so one catch on this type takes the link, site
	/// and AHS limit errors together.
	/// </summary>
	public class DalbeniaNetTreeMaxExceededException : DalbeniaNetTreeException
	{
		public DalbeniaNetTreeMaxExceededException()
		{
		}

        public DalbeniaNetTreeMaxExceededException(string message) : base(message)
        {
        }
	}

	/// <summary>
	/// Raised for the link limit. Since it derives from DalbeniaNetTreeMaxExceededException,
	/// handlers of that type or of DalbeniaNetTreeException also receive it.
	/// </summary>
	public class DalbeniaNetLinkMaxExceededException : DalbeniaNetTreeMaxExceededException
	{
        public DalbeniaNetLinkMaxExceededException()
        {
        }

        public DalbeniaNetLinkMaxExceededException(string message)
            : base(message)
        {
        }
	}

	/// <summary>
	/// Kept separate from DalbeniaNetSiteMaxExceededException so a handler can tell the two site
	/// limits apart, while a catch on the shared parent covers both.
	/// </summary>
	public class DalbeniaNetSiteMaxExceededForNetworkException : DalbeniaNetTreeMaxExceededException
	{
        public DalbeniaNetSiteMaxExceededForNetworkException()
        {
        }

        public DalbeniaNetSiteMaxExceededForNetworkException(string message)
            : base(message)
        {
        }
	}

	public class DalbeniaNetSiteMaxExceededException : DalbeniaNetTreeMaxExceededException
	{
        public DalbeniaNetSiteMaxExceededException()
        {
        }

        public DalbeniaNetSiteMaxExceededException(string message)
            : base(message)
        {
        }
	}

	/// <summary>
	/// Kept separate from DalbeniaNetAHSMaxExceededException in the same way as the two site-limit
	/// types.
	/// </summary>
	public class DalbeniaNetAHSMaxExceededForNetworkException : DalbeniaNetTreeMaxExceededException
	{
        public DalbeniaNetAHSMaxExceededForNetworkException()
        {
        }

        public DalbeniaNetAHSMaxExceededForNetworkException(string message)
            : base(message)
        {
        }
	}

	public class DalbeniaNetAHSMaxExceededException : DalbeniaNetTreeMaxExceededException
	{
        public DalbeniaNetAHSMaxExceededException()
        {
        }

        public DalbeniaNetAHSMaxExceededException(string message)
            : base(message)
        {
        }
	}

	/// <summary>
	/// Common parent of the four duplication exceptions. It is a sibling of the max-exceeded
	/// family, so a catch on one family never takes the other.
	/// </summary>
	public class DalbeniaNetTreeDuplicationException : DalbeniaNetTreeException
	{
        public DalbeniaNetTreeDuplicationException()
        {
        }

        public DalbeniaNetTreeDuplicationException(string message)
            : base(message)
        {
        }
	}

	public class DalbeniaNetLinkDuplicationException : DalbeniaNetTreeDuplicationException
	{
        public DalbeniaNetLinkDuplicationException()
        {
        }

        public DalbeniaNetLinkDuplicationException(string message)
            : base(message)
        {
        }
	}

	public class DalbeniaNetSiteDuplicationException : DalbeniaNetTreeDuplicationException
	{
        public DalbeniaNetSiteDuplicationException()
        {
        }

        public DalbeniaNetSiteDuplicationException(string message)
            : base(message)
        {
        }
	}

	public class DalbeniaNetAHSDuplicationException : DalbeniaNetTreeDuplicationException
	{
        /// <summary>
        /// Defaults to the enum's zero value when a constructor without an exType argument is used.
        /// </summary>
        private AHS_DUP_EX_TYPE ahsExceptionType;
        
        public AHS_DUP_EX_TYPE AHSExceptionType
        {
            get { return ahsExceptionType; }
            set { ahsExceptionType = value;}
        }

        public DalbeniaNetAHSDuplicationException()
        {
        }

        /// <summary>
        /// Sets the type but no message, so Message is the System.Exception default.
        /// </summary>
        public DalbeniaNetAHSDuplicationException(AHS_DUP_EX_TYPE exType)
        {
            ahsExceptionType = exType;
        }

        public DalbeniaNetAHSDuplicationException(string message, AHS_DUP_EX_TYPE exType)
            : base(message)
        {
            ahsExceptionType = exType;
        }

        /// <summary>
        /// Takes a message only, so AHSExceptionType keeps its zero default unless the property is
        /// set afterwards.
        /// </summary>
        public DalbeniaNetAHSDuplicationException(string message) : base(message)
        {
        }
	}

	/// <summary>
	/// Still a duplication error, so a catch on DalbeniaNetTreeDuplicationException also takes it.
	/// </summary>
	public class DalbeniaNetErrorDuplicationException : DalbeniaNetTreeDuplicationException
	{
        public DalbeniaNetErrorDuplicationException()
        {
        }

        public DalbeniaNetErrorDuplicationException(string message)
            : base(message)
        {
        }
	}

}
