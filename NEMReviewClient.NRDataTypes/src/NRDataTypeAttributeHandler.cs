/*
 * Tells whether a DatabaseObjectTypes member carries ExtraInformation, by reflecting on the enum
 * field of the same name.
 */
using System;
using System.Reflection;

namespace NEM_Review_Client.NRDataTypes
{
    public static class NRDataTypeAttributeHandler
    {
        public static bool IsExtraInformation(DatabaseObjectTypes databaseObjectType)
        {
            // A combined flags value turns into a list of names, and GetField finds no field for
            // that.
            FieldInfo dboFieldInfo = typeof(DatabaseObjectTypes).GetField(databaseObjectType.ToString());
            ExtraInformationAttribute a = (ExtraInformationAttribute)Attribute.GetCustomAttribute(dboFieldInfo, typeof(ExtraInformationAttribute));
            return a != null;
        }
    }
}
