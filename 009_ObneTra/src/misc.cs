/*
 * Entity stores named values in a dictionary and serializes them as one JSON object.
 * EntityCollection gathers entities and serializes them together as a JSON array of objects.
 * HttpErrorEventArgs carries only a message string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;

using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

using ObneTra.Properties;
using Newtonsoft.Json;


//librarii DLL necesare
using RestSharp;

namespace ObneTra
{
    class Entity : IEntity
    {
        protected Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>
        /// Setting the same name twice keeps only the last value, because an existing key is
        /// overwritten rather than added again.
        /// </summary>
        public void Set(string property, object value)
        {
            if (!properties.ContainsKey(property))
            {
                properties.Add(property, value);
            }
            else
            {
                properties[property] = value;
            }
        }

        /// <summary>
        /// A null result can mean the name is unknown or that null was stored under it.
        /// </summary>
        public object Get(string property)
        {
            if (properties.ContainsKey(property))
            {
                return properties[property];
            }
            return null;
        }

        /// <summary>
        /// This returns the entity's own dictionary, not a copy, so changes made to it change the
        /// entity.
        /// </summary>
        public Dictionary<string, object> GetAttributes()
        {
            return properties;
        }

        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(properties).ToString();
        }
    }

    class HttpErrorEventArgs : EventArgs
    {
        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }

    class EntityCollection : IEntity
    {
        private List<Entity> collection = new List<Entity>();

        public void Add(Entity _entity)
        {
            collection.Add(_entity);
        }

        public string ToJson()
        {
            List<object> objlist = new List<object>();
            foreach (Entity e in collection)
            {
                Dictionary<string, object> dict = e.GetAttributes();
                // Copying each pair into an ExpandoObject makes Json.NET write every entity as a
                // JSON object keyed by its property names.
                ICollection<KeyValuePair<string, object>> pairs = new ExpandoObject();
                foreach (KeyValuePair<string, object> p in dict)
                {
                    pairs.Add(p);
                }
                objlist.Add(pairs);
            }
            return JsonConvert.SerializeObject(objlist);
        }
    }
}
