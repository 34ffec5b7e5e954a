/*
 * Defines the shared base types for database entities. It maps an entity version number to the
 * column names of its system fields (key, created and updated dates, low date, deletion flag and
 * GUID), and lets code read and write those system values on an Entity. Base nests the helpers: a
 * name-lookup class, a described field holding a value, and a name/value stored-procedure
 * parameter. Entity derives from Base, keeps its fields in a dictionary keyed by string and
 * enumerates the Field objects directly. The name lookups and the value accessors are independent,
 * so no call order is required between them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Welviza.Driver.Core
{
    public abstract class Base
    {
        /// <summary>
        /// Version numbers reach this enum through Enum.Parse on the number's text. A numeric
        /// string parses even when no member matches, so version 7 becomes (VersionType)7 and falls
        /// to a default branch instead of failing. A non-numeric string cannot occur here because
        /// the input is an int.
        /// </summary>
        private enum VersionType
        {
            DorsaFen = 1,
            Welviza_Dorsafen = 2,
            Welviza = 3
        }
        /// <summary>
        /// Clase para almacenar el nombre de los campos del sistema por versión de entidad
        /// </summary>
        protected class SystemFielsdName
        {

            public static string GetIDFieldName(int version)
            {

                string fielsName = string.Empty;
                // Example: version 3 gives "Id". Versions 1 and 2 give "Sys_PK". Any other number,
                // such as 0 or 7, also reaches the default branch and gives "Sys_PK".
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.DorsaFen:
                    case VersionType.Welviza_Dorsafen:
                        fielsName = "Sys_PK";
                        break;
                    case VersionType.Welviza:
                        fielsName = "Id";
                        break;
                    default:
                        fielsName = "Sys_PK";
                        break;
                }
                return fielsName;
            }

            /// <summary>
            /// Follows the same version-to-name pattern as GetIDFieldName. Version 3 gives
            /// "FechaCreacion", and every other number gives "sys_dtcreated".
            /// </summary>
            public static string GetCreatedDateFieldName(int version)
            {
                string fielsName = string.Empty;
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.DorsaFen:
                    case VersionType.Welviza_Dorsafen:
                        fielsName = "sys_dtcreated";
                        break;
                    case VersionType.Welviza:
                        fielsName = "FechaCreacion";
                        break;
                    default:
                        fielsName = "sys_dtcreated";
                        break;
                }
                return fielsName;
            }

            /// <summary>
            /// Version 3 gives "FechaActualizacion"; every other number, including undefined ones,
            /// gives "sys_timestamp".
            /// </summary>
            public static string GetUpdateDateFieldName(int version)
            {
                string fielsName = string.Empty;
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.DorsaFen:
                    case VersionType.Welviza_Dorsafen:
                        fielsName = "sys_timestamp";
                        break;
                    case VersionType.Welviza:
                        fielsName = "FechaActualizacion";
                        break;
                    default:
                        fielsName = "sys_timestamp";
                        break;
                }
                return fielsName;
            }

            /// <summary>
            /// Unlike the other lookups, this one has a name only for version 3 ("FechaBaja"). Any
            /// other version, including 1 and 2, throws NotImplementedException, so callers must
            /// not ask for it on older versions.
            /// </summary>
            public static string GetLowDateFieldName(int version)
            {
                string fielsName = string.Empty;
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.Welviza:
                        fielsName = "FechaBaja";
                        break;
                    
                    default:
                        throw new NotImplementedException();
                }
                return fielsName;
            }

            /// <summary>
            /// Version 3 maps the deletion flag to "Baja"; every other number maps it to
            /// "sys_deleted".
            /// </summary>
            public static string GetLogicalDeleteFieldName(int version)
            {
                string fielsName = string.Empty;
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.DorsaFen:
                    case VersionType.Welviza_Dorsafen:
                        fielsName = "sys_deleted";
                        break;
                    case VersionType.Welviza:
                        fielsName = "Baja";
                        break;
                    default:
                        fielsName = "sys_deleted";
                        break;
                }
                return fielsName;
            }

            /// <summary>
            /// Version 3 gives "GUID"; every other number gives "sys_guid".
            /// </summary>
            public static string GetGUIDFieldName(int version)
            {
                string fielsName = string.Empty;
                VersionType versionType = (VersionType)Enum.Parse(typeof(VersionType), version.ToString());
                switch (versionType)
                {
                    case VersionType.DorsaFen:
                    case VersionType.Welviza_Dorsafen:
                        fielsName = "sys_guid";
                        break;
                    case VersionType.Welviza:
                        fielsName = "GUID";
                        break;
                    default:
                        fielsName = "sys_guid";
                        break;
                }
                return fielsName;
            }

            /// <summary>
            /// The value accessors below ignore the version and write or read the matching Entity
            /// property directly. Column naming is left entirely to the lookups above.
            /// </summary>
            public static void SetIdFieldValue(Entity entity, int value)
            {
                entity.IdField = value;
            }

            public static int GetIdFieldValue(Entity entity)
            {
                return entity.IdField;
            }


            public static void SetCreatedDateFieldValue(Entity entity, DateTime value)
            {
                entity.CreatedDateField = value;
            }

            public static void SetUpdateDateFieldValue(Entity entity, DateTime value)
            {
                entity.UpdateDateField = value;
            }

            /// <summary>
            /// LowDateField is written here for any entity, even though GetLowDateFieldName only
            /// has a column name for version 3.
            /// </summary>
            public static void SetLowDateFieldValue(Entity entity, DateTime value)
            {
                entity.LowDateField = value;
            }

            public static void SetGUIDFieldValue(Entity entity, string value)
            {
                entity.GUIDField = value;
            }

            public static void SetLogicalDeleteFieldValue(Entity entity, bool value)
            {
                entity.LogicalDeleteField = value;
            }

        }

        /// <summary>
        /// Clase para guardar un campo y su valor de una entidad
        /// </summary>
        protected class Field
        {
            /// <summary>
            /// Every argument is stored unchanged, with no null or size check. Size is kept as a
            /// string, and Type as an object.
            /// </summary>
            public Field(string name, object type, string size, bool isRequiered, bool isUnique, object value
                , bool isCollection, string foreignField)
            {
                this.Name = name;
                this.IsRequiered = isRequiered;
                this.Value = value;
                this.Type = type;
                this.Size = size;
                this.IsUnique = isUnique;
                this.isCollection = isCollection;
                this.ForeignField = foreignField;
            }

            public string Name
            {
                get;
                private set;
            }

            public bool IsRequiered
            {
                get;
                private set;
            }

            /// <summary>
            /// Value is the only member that can change after construction, so code can refill a
            /// field's value while its description stays fixed.
            /// </summary>
            public object Value
            {
                get;
                set;
            }

            public object Type
            {
                get;
                private set;
            }

            public string Size
            {
                get;
                private set;
            }

            public bool IsUnique
            {
                get;
                private set;
            }

            public bool isCollection
            {
                get;
                private set;
            }

            /// <summary>
            /// ForeignField is taken as given by the constructor, and nothing here checks it
            /// against isCollection.
            /// </summary>
            public string ForeignField
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Parametros de un procedimiento almacenado
        /// </summary>
        protected class Parameter
        {
            //Constructor
            internal Parameter(string name, object value)
            {
                // A Parameter is immutable once built, and its constructor is internal, so outside
                // code creates instances through another type in this assembly.
                this.Name = name;
                this.Value = value;
            }

            //Propiedades
            //Nombre del parámetro
            public string Name
            {
                get;
                private set;
            }

            //Valor del parámetro
            public object Value
            {
                get;
                private set;
            }

        }

        
      
    }

    public class Entity : Base, IEnumerable
    {
        #region Propiedades
        public string TableName { get; set; }

        public int VersionEntidad { get; set; } 
        #endregion

        /// <summary>
        /// Keyed by string. Because GetEnumerator walks this dictionary, it must be assigned before
        /// enumeration, or the first MoveNext fails with a NullReferenceException.
        /// </summary>
        protected Dictionary<string, Field> field { get; set; }

        /// <summary>
        /// These protected internal properties hold the system values behind the SystemFielsdName
        /// accessors. They are separate from the field dictionary, so they are never yielded when
        /// the entity is enumerated.
        /// </summary>
        protected internal int IdField { get; set; }

        protected internal DateTime CreatedDateField { get; set; }

        protected internal DateTime UpdateDateField { get; set; }

        protected internal DateTime LowDateField { get; set; }

        protected internal string GUIDField { get; set; }

        protected internal bool LogicalDeleteField { get; set; }
        
        #region Iterador de campos

        /// <summary>
        /// The iterator body only runs on the first MoveNext, so enumerating a null dictionary
        /// fails then, not at this call. It yields each Field value in the dictionary's own order
        /// and drops the keys.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach(KeyValuePair<string, Field> value in this.field) {
                yield return value.Value; 
            }
        }

        #endregion
    }

}
