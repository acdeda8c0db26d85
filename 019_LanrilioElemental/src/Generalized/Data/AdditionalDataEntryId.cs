/*
 * Ids for extra data entries, grouped by range: general entries below 100, result entries from 100
 * and device info from 200.
 */
namespace Lanrilio.Elemental.Generalized.Data
{
	public enum AdditionalDataEntryId
	{
		NONE = -1,
		UNKNOWN = 0,
		USER_IMAGE = 2,
		ERRONEOUS_MEASUREMENT = 3,

		// Additional result entries
		SELECTED_MATERIAL_NAME = 100,
		SELECTED_MATERIAL_NAME_TYPE = 101,
		SELECTED_MATERIAL_LIBRARY = 102,
		SELECTED_MATERIAL_LIBRARY_TYPE = 103,

		// Additional device info entries
		DEVICE_CUSTOM_NAME = 200,
		DEVICE_CUSTOM_IMAGE = 201
	}
}
