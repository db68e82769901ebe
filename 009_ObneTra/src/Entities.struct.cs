/*
 * Holds a validation outcome as a success flag plus an accompanying message.
 */
namespace ObneTra
{
    internal struct ValidationResult
    {
        public bool success;
        public string message;
    }
}
