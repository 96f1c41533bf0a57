/*
 * Loads named parameters as name-to-value string maps from a local or server database, and saves
 * such maps, reporting success.
 */
using System.Collections.Generic;

namespace ViceDisplay
{
    public interface IDbHelper
    {
        Dictionary<string, string> LoadParamFromLocalDb(List<string> paramNameList);

        Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList);

        bool SaveParamToLocalDb(Dictionary<string, string> paramData);

        bool SaveParamToServerDb(Dictionary<string, string> paramData);
    }
}
