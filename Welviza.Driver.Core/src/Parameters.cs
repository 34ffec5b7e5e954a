using System;
using System.Collections;
using System.Collections.Generic;

namespace Welviza.Driver.Core
{
    /// <summary>
    /// Parámetros del procedimiento almacenado
    /// </summary>
    public class Parameters: Base, IEnumerable
    {
        //Mantiene los parámetros en memoria
        private List<Parameter> parameter = new List<Parameter>();
       
        /// <summary>
        /// Agrega el parámetro recibido a la variable interna de parámetros
        /// </summary>
        /// <param name="name">Nombre del Parámetro</param>
        /// <param name="value">Valor del parámetro</param>
        public void Add(string name, object value)
        {
            // Duplicate names are allowed; order is kept and is the order used when enumerating.
            this.parameter.Add(new Parameter(name, value));

        }
        
        /// <summary>
        /// Elimina los valor almacenados en la variable interna de parámetros
        /// </summary>
        public void Clear()
        {
            this.parameter.Clear();
        }

        /// <summary>
        /// Elimina el elemento recibido de la variable interna de parámetros
        /// </summary>
        /// <param name="name">Nombre del parámetro</param>
        /// <returns>Verdadero si se elminó correctamente</returns>
        public bool Remove(string name)
        {
            // Removes only the first parameter with this name.
            Parameter data = null;
            foreach (Parameter p in this.parameter)
            {
                if (p.Name == name)
                {
                    data = p;
                    break;
                }

            }
            try
            {
                // When the name is missing, data stays null and List.Remove(null) simply finds
                // nothing, so this still returns true.
                if (this.parameter != null)
                    this.parameter.Remove(data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }          
        }

        /// <summary>
        /// Obtiene los valores de la variable internal de parámetros
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Indexes by position, so removing items during enumeration can skip entries rather
            // than throw.
            for (int i = 0; i < this.parameter.Count; i++)
                yield return this.parameter[i];
        }

    }

}
