using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JsonDotNet.Extras.CustomConverters
{
	/// <summary>
	/// Write-only converter for Vector3. It writes the usual object and prepends a "Keys" array
	/// naming the x/y/z fields that are present.
	/// </summary>
	public class Vector3Converter : JsonConverter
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
                // Else we do a bit of post processing to add the appropriate Keys
                var dims = o.Properties().Where( p => p.Name == "x" || p.Name == "y" || p.Name == "z" ).Select( p => p.Name ).ToList();
                // Placed first, e.g. {"Keys":["x","y","z"],"x":1.0,"y":2.0,"z":3.0}.
                o.AddFirst( new JProperty( "Keys", new JArray( dims ) ) );
				o.WriteTo( writer );
			}
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, 
			JsonSerializer serializer )
		{
			throw new NotImplementedException( "Unnecessary because CanRead is false. The type will skip the converter." );
		}

		public override bool CanRead { get { return false; } }

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof( Vector3 );
		}
	}
}
