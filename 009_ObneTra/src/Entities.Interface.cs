/*
 * Declares a contract for entities that can render themselves as JSON text.
 */
namespace ObneTra
{
    internal interface IEntity
    {
        string ToJson();
    }
}
