/*
 * Holds the four game-parameter targets, each given either by name or by numeric id. It pushes a
 * value to whichever form is set through AkSoundEngine.SetRTPCValue.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WwiseVolumeController
{
    [Serializable]
    public struct GameParameterConnector
    {
        //Types: Int/String !
        public uint ValueInt;
        public string ValueString;

        /// <summary>
        /// A non-empty name wins over the id, even when both are set.
        /// </summary>
        public bool HasName => !string.IsNullOrEmpty(ValueString);

        /// <summary>
        /// These implicit conversions let settings code assign a string or number literal directly,
        /// as the controller's defaults do.
        /// </summary>
        public static implicit operator GameParameterConnector(uint id) => new GameParameterConnector(id);
        public static implicit operator GameParameterConnector(string id) => new GameParameterConnector(id);

        public GameParameterConnector(string valueString)
        {
            this.ValueString = valueString;
            this.ValueInt = 0;
        }

        public GameParameterConnector(uint valueInt)
        {
            this.ValueInt = valueInt;
            this.ValueString = null;
        }

        /// <summary>
        /// A connector with no name and id 0, such as a default struct, sets nothing; e.g.
        /// "sfx_volume" with 75f sets that RTPC by name to 75.
        /// </summary>
        public void SetParameter(float rtpcVal)
        {
            if (HasName)
            {
                AkSoundEngine.SetRTPCValue(ValueString, rtpcVal);
            }
            else if (ValueInt != 0)
            {
                AkSoundEngine.SetRTPCValue(ValueInt, rtpcVal);
            }
        }
    }

    [Serializable]
    public class GameParameterSettings
    {
        public GameParameterConnector Volume_Music { get; set; }
        public GameParameterConnector Volume_Master { get; set; }
        public GameParameterConnector Volume_SFX { get; set; }
        public GameParameterConnector Volume_PlayerDialog { get; set; }
    }
}
