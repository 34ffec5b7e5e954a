namespace Welviza.Driver.Core
{
    public class Features
    {
        /// <summary>
        /// Forma como se realiza cada consulta
        /// </summary>
        public enum CommandType
        {
            /// <summary>
            /// Features.CommandType tells a driver whether the command text is a catalog query id,
            /// raw SQL or a stored procedure name.
            /// </summary>
            QueryID, CommandText, StoreProcedure
        }

        /// <summary>
        /// Nivel de objetos de relación cargados
        /// </summary>
        public enum LoadLevel
        {
            /// <summary>
            /// Depth of related objects to load, from none beyond the record up to the maximum.
            /// </summary>
            LevelNormal, Level1, Level2, Level3, LevelMaximus
        }

        /// <summary>
        /// Estado de la coneccion del motor de bases de datos
        /// </summary>
        public enum State
        {
            Open, Close
        }

    }
}
