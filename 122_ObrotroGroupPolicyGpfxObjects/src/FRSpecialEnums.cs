/*
 * Thirteen small enumerations, one per folder name, each a data contract whose members carry
 * EnumMember so that contract serializers write them. Each member also has a Description holding
 * an InternalName key. Every enum has RedirectUncPath = 1, and none defines 0, so default(T) of
 * any of them is not a named member.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// The type-level Description has no text. Only members carry an InternalName key, built as the
    /// enum name, an underscore and the member name.
    /// </summary>
    [DataContract]
    [Description()]
    public enum FRAppDataEnum
    {
        [EnumMember]
        [Description("InternalName=FRAppDataEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRContactsEnum
    {
        [EnumMember]
        [Description("InternalName=FRContactsEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRDesktopEnum
    {
        [EnumMember]
        [Description("InternalName=FRDesktopEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRDocumentsEnum
    {
        [EnumMember]
        [Description("InternalName=FRDocumentsEnum_RedirectUncPath")]
        RedirectUncPath = 1,
        /// <summary>
        /// Value 2 appears only in this enum. Numbers keep the same meaning across enums: 1 is
        /// always RedirectUncPath and 3 always RedirectRelativeDocuments, so values skip 2 where
        /// that member is absent.
        /// </summary>
        [EnumMember]
        [Description("InternalName=FRDocumentsEnum_RedirectRelativeHome")]
        RedirectRelativeHome = 2,
    }

    [DataContract]
    [Description()]
    public enum FRDownloadsEnum
    {
        [EnumMember]
        [Description("InternalName=FRDownloadsEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRFavoritesEnum
    {
        [EnumMember]
        [Description("InternalName=FRFavoritesEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRLinksEnum
    {
        [EnumMember]
        [Description("InternalName=FRLinksEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRMusicEnum
    {
        [EnumMember]
        [Description("InternalName=FRMusicEnum_RedirectUncPath")]
        RedirectUncPath = 1,
        /// <summary>
        /// Music, Pictures and Videos add RedirectRelativeDocuments at 3, leaving 2 unused in these
        /// three enums.
        /// </summary>
        [EnumMember]
        [Description("InternalName=FRMusicEnum_RedirectRelativeDocuments")]
        RedirectRelativeDocuments = 3,
    }

    [DataContract]
    [Description()]
    public enum FRPicturesEnum
    {
        [EnumMember]
        [Description("InternalName=FRPicturesEnum_RedirectUncPath")]
        RedirectUncPath = 1,
        [EnumMember]
        [Description("InternalName=FRPicturesEnum_RedirectRelativeDocuments")]
        RedirectRelativeDocuments = 3,
    }

    [DataContract]
    [Description()]
    public enum FRSavedGamesEnum
    {
        [EnumMember]
        [Description("InternalName=FRSavedGamesEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRSearchesEnum
    {
        [EnumMember]
        [Description("InternalName=FRSearchesEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRStartMenuEnum
    {
        [EnumMember]
        [Description("InternalName=FRStartMenuEnum_RedirectUncPath")]
        RedirectUncPath = 1,
    }

    [DataContract]
    [Description()]
    public enum FRVideosEnum
    {
        /// <summary>
        /// Videos ends the set with the same two members as Music and Pictures. A cast from an int
        /// other than 1 or 3 still compiles and gives an unnamed value.
        /// </summary>
        [EnumMember]
        [Description("InternalName=FRVideosEnum_RedirectUncPath")]
        RedirectUncPath = 1,
        [EnumMember]
        [Description("InternalName=FRVideosEnum_RedirectRelativeDocuments")]
        RedirectRelativeDocuments = 3,
    }

}
