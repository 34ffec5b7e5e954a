/*
 * Pairs a string value with a key that is either an integer or a string. The constructor used
 * decides which key is filled; the other keeps its default of 0 or empty.
 */
using System;

namespace welviza.engine.cfdv40
{
    /// <summary>
    /// Clase desarrollada para rellenar los campos necesarios del CFDI
    /// </summary>
    public class cFieldValue
    {
        private int key_ = 0;
        private String value_ = "";
        private String sKey_ = String.Empty;
        public cFieldValue(int key, String value)
        {
            key_ = key;
            value_ = value;
        }
        public cFieldValue(String key, String value)
        {
            sKey_ = key;
            value_ = value;
        }
        /// <summary>
        /// Only the integer key can change after construction; value and sKey are read-only.
        /// </summary>
        public int key
        {
            get { return key_; }
            set { key_ = value; }
        }
        public String value
        {
            get { return value_; }
        }
        public String sKey
        {
            get { return sKey_; }
        }
    }
}
