/*
 * Mutable property bag mirroring one user-data field read from JSON. Value stays a JsonElement, so
 * it can hold any JSON kind until the caller interprets it.
 */
using System.Text.Json;

namespace Lanrilio.Elemental.FenXT.Services
{
    internal struct UserDataJsonStruct
    {
        #region Properties

        public bool PrefillValue { get; set; }

        public string Type { get; set; }

        public string Id { get; set; }

        public bool Required { get; set; }

        public string Label { get; set; }

        public JsonElement Value { get; set; }

        public string Placeholder { get; set; }

        public string[] Options { get; set; }

        #endregion
    }
}
