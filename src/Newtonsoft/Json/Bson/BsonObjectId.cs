using System;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Bson
{
    /// <summary>
    /// A class representing a BSON Object Id.
    /// </summary>
    public class BsonObjectId
    {
        /// <summary>
        /// Gets or sets the value of the Object Id.
        /// </summary>
        /// <value>The value of the Object Id.</value>
        public byte[] Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BsonObjectId"/> class.
        /// </summary>
        /// <param name="value">The value of the Object Id.</param>
        public BsonObjectId(byte[] value)
        {
            // A null value is rejected before the length is checked.
            ValidationUtils.ArgumentNotNull(value, "value");
            
            // The id must be exactly 12 bytes.
            if (value.Length != 12)
                throw new Exception("An ObjectId must be 12 bytes");
            
            // The array is stored as given, so later changes to it show through Value.
            Value = value;
        }
    }
}
