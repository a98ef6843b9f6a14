/*
 * Declares an empty class with no members; only its type carries meaning.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Localization;

public class AsphaltMixingStationResource
{
}
