using System;
using System.Reflection;
using System.Xml.Serialization;

namespace welviza.engine.sat
{
    public static class engine
    {
        /// <summary>
        /// La clave SAT de un valor de catálogo: el nombre de su [XmlEnum]. Un valor que no es miembro
        /// del catálogo se escribe como su número, con los dígitos de las claves del catálogo.
        /// </summary>
        public static string GetEnumValue(Type enumType, Enum value)
        {
            FieldInfo campo = enumType.GetField(Enum.GetName(enumType, value) ?? "");
            XmlEnumAttribute clave = campo == null ? null : (XmlEnumAttribute)campo.GetCustomAttribute(typeof(XmlEnumAttribute));
            if (clave != null)
                return clave.Name;
            if (campo != null)
                return campo.Name;
            FieldInfo primero = enumType.GetFields(BindingFlags.Public | BindingFlags.Static)[0];
            XmlEnumAttribute modelo = (XmlEnumAttribute)primero.GetCustomAttribute(typeof(XmlEnumAttribute));
            return Convert.ToInt64(value).ToString(new string('0', modelo == null ? 1 : modelo.Name.Length));
        }
    }
}
