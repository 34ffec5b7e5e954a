using System;
using System.Collections.Generic;
using System.ComponentModel;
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

        /// <summary>
        /// Las claves de un catálogo: la clave SAT de cada miembro ([XmlEnum], o su nombre) y su
        /// [Description]; con conClave, el texto es "clave - descripción".
        /// </summary>
        public static List<KeyValuePair<string, string>> GetCatalogo(Type enumType, bool conClave)
        {
            List<KeyValuePair<string, string>> lista = new List<KeyValuePair<string, string>>();
            foreach (FieldInfo f in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                XmlEnumAttribute x = (XmlEnumAttribute)f.GetCustomAttribute(typeof(XmlEnumAttribute));
                DescriptionAttribute d = (DescriptionAttribute)f.GetCustomAttribute(typeof(DescriptionAttribute));
                string clave = x == null ? f.Name : x.Name;
                string descripcion = d == null ? "" : d.Description;
                lista.Add(new KeyValuePair<string, string>(clave, conClave ? clave + " - " + descripcion : descripcion));
            }
            return lista;
        }
    }
}
