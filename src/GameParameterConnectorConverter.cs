/*
 * Converts GameParameterConnector values to and from JSON as either a JSON string or a JSON
 * number. Read chooses the constructor from the token type, and Write picks the output form
 * through HasName.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WwiseVolumeController
{
    public class GameParameterConnectorConverter : JsonConverter<GameParameterConnector>
    {
        public override GameParameterConnector Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            // Only string and number tokens build a connector; any other token, including null,
            // yields the type's default.
            switch (reader.TokenType)
            {
                case JsonTokenType.String:
                    {
                        return new GameParameterConnector(reader.GetString()!);
                    }
                case JsonTokenType.Number:
                    {
                        // GetUInt32 throws if the number is negative, fractional or above
                        // 4294967295.
                        return new GameParameterConnector(reader.GetUInt32());
                    }
                default:
                    {
                        return default;
                    }
            }
        }

        public override void Write(
            Utf8JsonWriter writer,
            GameParameterConnector value,
            JsonSerializerOptions options)
        {
            // Named values are written as strings and others as numbers, matching the two token
            // kinds Read accepts.
            if (value.HasName)
            {
                writer.WriteStringValue(value.ValueString);
            }
            else
            {
                writer.WriteNumberValue(value.ValueInt);
            }
        }
        public override bool CanConvert(Type typeToConvert) =>
            typeToConvert == typeof(GameParameterConnector);
    }
}
