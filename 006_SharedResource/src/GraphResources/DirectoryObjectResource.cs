using Microsoft.Azure.ActiveDirectory.GraphClient;
using Newtonsoft.Json;
using Shared.Resource.GraphResources.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Shared.Resource.GraphResources
{
    public class DirectoryObjectResource
    {
        public DirectoryObjectResource() { }

        public DirectoryObjectResource(DirectoryObject directoryObject)
        {
            this.FromLegacyEntity(directoryObject);
        }

        public DirectoryObjectResource(IDirectoryObject directoryObject)
        {
            this.FromLegacyEntity(directoryObject);
        }

        public string DisplayName { get; set; }


        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_ObjectType", true)]
        public string EducationObjectType { get; set; }


        [GraphSettings("Id")]
        public string ObjectId { get; set; }


        [GraphSettings(ignore: true)]
        public string ObjectType { get; set; } = string.Empty;

        public Microsoft.Graph.DirectoryObject ToGraphDirectoryObject()
        {
            return this.ToGraphEntity<Microsoft.Graph.DirectoryObject>();
        }

        public IDirectoryObject ToLegacyDirectoryObject()
        {
            return this.ToLegacyEntity<DirectoryObject>();
        }

        protected void FromGraphEntity<T>(T source)
        {
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                if (!pi.CanWrite) { continue; }

                string propName = pi.Name;

                // the names of the properties on the school entity match the names 
                // in the legacy education api but currently do not match the Graph.AdministrativeUnit
                // entity so with the custom attribute we can let this class be the consistent layer for how 
                // we access the properties but be able to mirror them to whichever real source entity we are
                // dealing with.
                var gsAttribute = pi.GetCustomAttributes<GraphSettingsAttribute>(true).FirstOrDefault();
                if (gsAttribute != null)
                {
                    if (gsAttribute.Ignore) { continue; }
                    propName = gsAttribute.PropertyName ?? pi.Name;
                }

                PropertyInfo source_pi = source.GetType().GetProperty(propName, pi.PropertyType);

                if (source_pi != null)
                {
                    pi.SetValue(this, source_pi.GetValue(source));
                    continue;
                }

                // succesive tries to find the field or watever...
                source_pi = source.GetType().GetProperty("AdditionalData");
                if (source_pi != null)
                {
                    if (source_pi?.GetValue(source) is IDictionary<string, object> src_Aditional_Properties && src_Aditional_Properties.ContainsKey(propName))
                    {

                        pi.SetValue(this, src_Aditional_Properties[propName]);
                    }
                }
            }
        }

        protected void FromLegacyEntity<T>(T source)
        {
            foreach (var pi in source.GetType().GetProperties())
            {
                PropertyInfo target_pi = this.GetType().GetProperty(pi.Name, pi.PropertyType);
                if (target_pi != null)
                {
                    target_pi.SetValue(this, pi.GetValue(source));
                }
            }
        }

        protected T ToGraphEntity<T>()
            where T : new()
        {
            T ret = new T();
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                // The names of the properties on the school entity match the names 
                // in the legacy education api but currently do not match the Graph.AdministrativeUnit
                // entity so with the GraphName attribute we can let this class be the constistent layer for how 
                // we access the properties but be able to mirror them to whichever real source entity we are
                // dealing with.
                string src_name = PropertyTool.GetGraphName(pi);

                PropertyInfo ret_pi = ret.GetType().GetProperty(src_name);
                if (ret_pi != null)
                {
                    ret_pi.SetValue(ret, pi.GetValue(this));
                    continue;
                }


                ret_pi = ret.GetType().GetProperty("AdditionalData");
                if (ret_pi != null)
                {
                    IDictionary<string, object> ret_Additional_Data = new Dictionary<string, object>();
                    if (ret_pi.GetValue(ret) == null)
                    {
                        ret_pi.SetValue(ret, ret_Additional_Data);
                    }
                    else
                    {
                        ret_Additional_Data = ret_pi.GetValue(ret) as IDictionary<string, object>;
                    }
                    ret_Additional_Data[src_name] = pi.GetValue(this);

                    ret_pi.SetValue(ret, ret_Additional_Data);
                }
            }
            return ret;
        }

        protected T ToLegacyEntity<T>()
            where T : new()
        {
            T ret = new T();
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                PropertyInfo ret_pi = ret.GetType().GetProperty(pi.Name, pi.PropertyType);
                if (ret_pi != null)
                {
                    ret_pi.SetValue(ret, pi.GetValue(this));
                }
            }
            return ret;
        }
    }
}
