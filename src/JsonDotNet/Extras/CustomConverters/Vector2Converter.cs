using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JsonDotNet.Extras.CustomConverters
{
    /// <summary>
    /// Write-only converter for Vector2. It writes the usual object and prepends a "Keys" array
    /// naming the x/y fields that are present.
    /// </summary>
    public class Vector2Converter : JsonConverter
    {
        public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
        {
            // First convert it to JSON
            var jt = JToken.FromObject( value );
        
            // If it is anything but an object, it can just write itself
            if( jt.Type != JTokenType.Object )
            {
                jt.WriteTo( writer );
            }
            else
            {
                var o = (JObject)jt;
                // Else we do a bit of post processing to add the appropriate Keys.
                var dims = o.Properties().Where( p => p.Name == "x" || p.Name == "y" ).Select( p => p.Name ).ToList();
                // AddFirst puts Keys ahead of the fields, e.g. {"Keys":["x","y"],"x":1.0,"y":2.0}.
                o.AddFirst( new JProperty( "Keys", new JArray( dims ) ) );
                o.WriteTo( writer );
            }
        } // WriteJson

        public override object ReadJson( JsonReader reader, Type objectType, object existingValue, 
			JsonSerializer serializer )
        {
            throw new NotImplementedException( "Unnecessary because CanRead is false. The type will skip the converter." );
        } // ReadJson

        /// <summary>
        /// With CanRead false, Json.NET reads Vector2 without this converter, so ReadJson is never
        /// reached.
        /// </summary>
        public override bool CanRead { get { return false; } }

        public override bool CanConvert( Type objectType )
        {
            return objectType == typeof( Vector2 );
        } // CanConvert
    } // class Vector2Converter
} // namespace
