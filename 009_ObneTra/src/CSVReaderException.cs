/*
 * Exception that carries only a message, derived from ApplicationException.
 */
using System;

namespace ObneTra
{
    public class CSVReaderException : ApplicationException
    {
        public CSVReaderException(string message)
            : base(message)
        {
        }
    }
}
