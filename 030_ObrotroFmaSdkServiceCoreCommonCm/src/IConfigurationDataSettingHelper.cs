/*
 * Checks a named setting and its value, either applying it or reporting its canonical name.
 */
namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

public interface IConfigurationDataSettingHelper
{
    bool ValidateAndSetSetting(string keyName, string value);

    bool IsValidSetting(string keyName, string value, out string canonicalName);
}
