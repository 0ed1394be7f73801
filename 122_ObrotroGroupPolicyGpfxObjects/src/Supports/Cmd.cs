/*
 * Two plain enums with no serialization attributes, numbered by declaration order from 0.
 * RegistryOpCode runs 0 to 6 and RegistryType runs from None at 0 to AdmxUnknown at 12, so
 * inserting a member shifts every later value.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Supports
{
	public enum RegistryOpCode
	{
        SetValue,
        DeleteValue,
        DeleteValues,
        CreateKey,
        DeleteKey,
        DeleteTree,
        AppendList
	}
    public enum RegistryType
    {
        None,
        String,
        ExpandString,
        Binary,
        Dword,
        DwordBigEndian,
        Link,
        MultiString,
        ResourceList,
        FullResourceDescriptor,
        ResourceRequirementsList,
        Qword,
        AdmxUnknown
    }
}
