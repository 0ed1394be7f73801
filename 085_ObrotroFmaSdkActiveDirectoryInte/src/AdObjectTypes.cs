using System;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces
{
   /// <summary>
   /// AD object types
   /// </summary>
   [Flags]
   public enum AdObjectTypes : long
   {
      /// <summary>
      /// No object type.
      /// </summary>
      None = 0,

      /// <summary>
      /// User object
      /// </summary>
      User = 1,

      /// <summary>
      /// Group object
      /// </summary>
      Group = 2,

      /// <summary>
      /// Computer object
      /// </summary>
      Computer = 4,

      /// <summary>
      /// Container object
      /// </summary>
      Container = 8,

      /// <summary>
      /// Organization unit
      /// </summary>
      OrganizationalUnit = 0x0010,

      /// <summary>
      /// Lost and found object
      /// </summary>
      LostAndFound = 0x0020,

      /// <summary>
      /// Builtin domain
      /// </summary>
      BuiltinDomain = 0x0040,
   }
}
