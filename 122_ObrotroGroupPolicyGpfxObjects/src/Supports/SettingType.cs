/*
 * Plain enum numbered 0 to 5 by declaration order, without data-contract attributes.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Supports
{
    public enum SettingType
	{
		SimpleBoolean,
		SimpleInteger,
		SimpleString,
		SimpleEnum,
        StringArray,
        SpecialType
	}
}
