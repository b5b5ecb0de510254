using System;

namespace Garbebex.Shared.Common.Base
{
	/// <summary>
	/// Is thrown when a required parameter is not supplied. Convenient for method calls.
	/// </summary>
	class ParameterNotSuppliedException : Exception
	{
        //---------------------------------------------------------------
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>Name of the parameter that is missing.</value>
        //---------------------------------------------------------------
        public string Parameter
		{
			// Holds the name as passed to the constructor; a null name leaves this null and
			// Message ends right after "Parameter not supplied: ".
			get;
			set;
		}

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotSuppliedException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        //---------------------------------------------------------------
        public ParameterNotSuppliedException(string parameterName)
            : base("Parameter not supplied: " + parameterName)
        {
            // Kept apart from Message so callers can tell which argument was missing without
            // parsing text.
            this.Parameter = parameterName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotSuppliedException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="message">The message.</param>
        //---------------------------------------------------------------
        public ParameterNotSuppliedException(string parameterName, string message)
            : base("Parameter not supplied: " + parameterName + "Message: " + message)
        {
            // The extra message is appended after the parameter name; this property still holds
            // only the name.
            this.Parameter = parameterName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotSuppliedException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        //---------------------------------------------------------------
        public ParameterNotSuppliedException(string parameterName, string message, Exception innerException)
            : base("Parameter not supplied: " + parameterName + "Message: " + message, innerException)
        {
            // innerException goes to the base constructor, so InnerException keeps the underlying
            // cause.
            this.Parameter = parameterName;
        }
    }
}
