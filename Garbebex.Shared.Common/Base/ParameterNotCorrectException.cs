using System;

namespace Garbebex.Shared.Common.Base
{
	/// <summary>
	/// Is thrown when a supplied parameter is not valid. Convenient for method calls.
	/// </summary>
	class ParameterNotCorrectException : Exception
	{
        //---------------------------------------------------------------
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>Name of the parameter that is not valid.</value>
        //---------------------------------------------------------------
        public string Parameter
		{
			// Every constructor sets this to parameterName exactly as passed, so it holds the bare
			// name while Message carries the longer text.
			get;
			set;
		}

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotCorrectException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        //---------------------------------------------------------------
        public ParameterNotCorrectException(string parameterName)
            : base("The supplied parameter is not valid for " + parameterName)
        {
            // Kept apart from Message so callers can read which parameter failed without parsing
            // the message text.
            this.Parameter = parameterName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotCorrectException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="message">The message.</param>
        //---------------------------------------------------------------
        public ParameterNotCorrectException(string parameterName, string message)
            : base("The supplied parameter is not valid for " + parameterName + "Message: " + message)
        {
            // The message argument is appended after the parameter name in Message; this property
            // still holds only the name.
            this.Parameter = parameterName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterNotCorrectException"/> class.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        //---------------------------------------------------------------
        public ParameterNotCorrectException(string parameterName, string message, Exception innerException)
            : base("The supplied parameter is not a valid for " + parameterName + "Message: " + message, innerException)
        {
            // innerException goes to the base constructor, so InnerException keeps the original
            // cause alongside the parameter name.
            this.Parameter = parameterName;
        }
    }
}
