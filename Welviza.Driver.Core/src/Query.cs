using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;

namespace Welviza.Driver.Core
{
    /// <summary>
    /// In-memory catalog of named queries, looked up by id through GetQuery.
    /// </summary>
    public class Query
    {
        /// <summary>
        /// Mantiene el último error producido en la clase
        /// </summary>
        public string LastError { get; private set; }

        
        //Mantiene en memoria las consultas del archivo xml.
        //[,0] id, [,1] consulta
        private List<string[]> queries = new List<string[]>();

        /// <summary>
        /// Lee las configuraciones en formato texto
        /// </summary>
        /// <param name="filePath">Archivo que contiene nodo de configuraciones del sistema.</param>
        public Query(String filePath, bool ver=false)
        {
            StreamReader file = null;
            try
            {
                file = new StreamReader(filePath);
                string line = "";

                // Each line must be "id=NAME|QUERY"; a line with no '|' throws on str[1] and ends
                // loading, keeping the lines read so far.
                while ((line = file.ReadLine()) != null)
                {
                    // Only the first '|' separates, so a '|' inside the query text stays in it.
                    string[] str = line.Split(new char[] { '|' }, 2);
                    // Removes every "id=", not only a leading one.
                    queries.Add(new string[] { str[0].Replace("id=", ""), str[1] });
                }

                file.Close();
                file = null;


            }
            catch (Exception ex)
            {
                if (file != null)
                    file.Close();
                this.LastError = "Error en: " + ex.Source + "\r\nMensaje del servidor: " + ex.Message;
            }
        }

        // Lee el archivo xml que contiene las consultas
        public Query(String filePath)
        {

            try
            {

                XmlDocument reader = new XmlDocument();
                // Setting XmlResolver to null stops the load from fetching external DTDs or
                // entities.
                reader.XmlResolver = null;
                reader.Load(filePath);
                XmlNodeList nl = reader.DocumentElement.SelectNodes("//queries/qry");
                foreach (XmlNode node in nl)
                {

                    XmlNode child = node.ChildNodes[0];
                    // Only a qry whose first child is CDATA is loaded; plain text or whitespace
                    // before the CDATA skips that query without error.
                    if (child is XmlCDataSection)
                    {
                        XmlCDataSection cdata = child as XmlCDataSection;

                        // A qry with no name attribute throws here and stops the rest of the file
                        // from loading.
                        queries.Add(new string[] { node.Attributes["name"].Value, cdata.Value });
                    }

                }


            }
            catch (Exception ex)
            {
                this.LastError = "Error en: " + ex.Source + "\r\nMensaje: " + ex.Message;


            }
        }


        /// <summary>
        /// Retorna la consulta según el id pasado como parámetro
        /// </summary>
        /// <param name="queryId">Identificador de la consulta</param>
        /// <returns>Devuelve la consulta según el identificador</returns>
        public string GetQuery(string queryId)
        {
            string query = "";
            try
            {

                // Goes on scanning after a match, so when ids repeat the last entry wins; an
                // unknown id returns an empty string.
                foreach (string[] str in this.queries)
                {
                    if (str[0] == queryId)
                    {
                        query = str[1];
                    }
                }
                return query;
            }
            catch (Exception ex)
            {
                this.LastError = "Error en: " + ex.Source + "\r\nMensaje: " + ex.Message;
                return "";
            }

        }

    }
}
