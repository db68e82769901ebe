/*
 * Exception type whose message is whatever text its constructor receives.
 */
using System;


namespace ObneTra
{
    class EResponse : Exception
    {
        public EResponse(string text)
            : base(text)
        { }
    }
}
