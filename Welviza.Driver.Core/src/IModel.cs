using System;
using System.Collections.Generic;
using System.Data;

namespace Welviza.Driver.Core
{
    /// <summary>
    /// Contract every database engine driver implements, split into engine-specific and shared
    /// operations.
    /// </summary>
    public interface IModel
    {
        #region ***Propiedades***

        /// <summary>
        /// Propiedad que indica si hay alguna transacción en progreso
        /// </summary>
        bool TransactionInProgress
        {
            get;
        }

        /// <summary>
        /// Propiedad para reemplazar comillas simples por 2
        /// </summary>
        bool ReemplazarComillasSimples
        {
            set;
        }

        /// <summary>
        /// Propiedad write on de escape de carro
        /// </summary>
        bool EscapeLineJump
        {
            set;
        }

        /// <summary>
        /// Estado de la conexión con el motor de datos
        /// </summary>
        Features.State State
        {
            get;
        }

        #endregion

        #region ***Métodos***



        #region ***Dependientes del motor de datos***

        /// <summary>
        /// Seleccionar la Bd
        /// </summary>
        /// <param name="databaseName">Nombre de la Bd</param>
        /// <returns>Verdadero si la selección se efectuó correctamente</returns>
        bool Use(string databaseName);

        /// <summary>
        /// Permite a un cliente hacer ping a la conexión del motor de datos.
        /// </summary>
        bool Ping();

        /// <summary>
        /// Obtiene los Nombres de las columnas
        /// </summary>
        /// <param name="query">Query a ejectuar</param>
        /// <param name="parameters">Parámetros a utilizar</param>
        List<string> GetColumns(string query, Parameters parameters);

        #endregion


        #region  ***Comunes***

        /// <summary>
        /// Cierra la conexión con el motor de datos
        /// </summary>
        /// <returns>Verdadero si la desconexión se efecturó correctamente</returns>
        bool Disconnect();

        /// <summary>
        /// Establece conexión con el motor de datos
        /// </summary>
        /// <returns>Verdadero si la conexión se efectuó correctamente</returns>
        bool Connect();

        /// <summary>
        /// Inicia una transacción
        /// </summary>
        /// <returns>Verdadero si la iniciación se efectuó correctamente</returns>
        bool BeginTransaction();

        /// <summary>
        /// Regresa los datos almacenados en la última transacción
        /// </summary>
        /// <returns>Verdadero si el RollBack se ejecutó correctamente</returns>
        bool RollBackTransaction();

        /// <summary>
        /// Almacena de forma física los datos de la transacción
        /// </summary>
        /// <returns>Verdadero si el Commit se ejecutó correctamente</returns>
        bool CommitTransaction();

        /// <summary>
        /// Ultimo error reportado
        /// </summary>
        string LastError
        {
            get;
        }

        #endregion

        #region ***Independientes del motor de datos***

        /// <summary>
        /// Valida si los campos requeridos están llenos
        /// </summary>
        ///<param name="entity">Entidad</param>
        /// <returns>Verdadero si la validación fue correcta</returns>
        bool ValidateRequieredFields(Entity entity);

        /// <summary>
        /// Elimina el registro en base de datos por id
        /// </summary>
        /// <param name="tableName">Nombre de la tabla</param>
        /// <param name="id">Llave primaria</param>
        /// <param name="version">Version de la entidad</param>
        bool Delete(string tableName, long id, int version);

        /// <summary>
        /// Elimina el registro en base de datos por id
        /// </summary>
        /// <param name="tableName">Nombre de la tabla</param>
        /// <param name="id">Llave primaria</param>
        /// <param name="version">Version de la entidad </param>
        bool LogicalDelete(string tableName, long id, int version);


        /// <summary>
        /// Guarda o actualiza una entidad
        /// </summary>
        /// <param name="entity">Entidad a guardar</param>
        /// <returns>Verdadero si el guardado o la actualización fueron correctos</returns>
        bool Save(Entity entity);

        /// <summary>
        ///Carga una entidad de la Bd según el Id especificado
        /// </summary>
        /// <param name="entity">Entidad donde se hará la carga</param>
        ///<param name="id">Id a cargar</param>
        /// <returns>Verdadero si la carga se efectuó correctamente</returns>
        bool Load(Entity entity, long id);

        /// <summary>
        /// Carga una entidad de la Bd según el GUID especificado
        /// </summary>
        /// <param name="entity">Entidad donde se resivira la data obtenida de la Bd</param>
        /// <param name="guidORExpr">Instruccion SQL o GUID</param>
        /// <returns>True si el proceso es correcto. False en caso contrario</returns>
        bool Load(Entity entity, string guidORExpr);

        /// <summary>
        /// Crear una tabla que representa un objeto
        /// </summary>
        /// <param name="entity">Objeto a crear</param>
        bool CreateTable(Entity entity, bool createIndex);

        /// <summary>
        /// Crear la base de datos para el modelo welviza.
        /// </summary>
        bool CreateDatabaseStructure(string databaseName);

        /// <summary>
        /// Crear las estructuras de las tablas especificas del modelo
        /// </summary>
        bool CreateTablesStructure();

        /// <summary>
        /// Crear las los indices correspondiente a la entidad.
        /// </summary>
        bool CreateIndexes();

        /// <summary>
        /// Builds the indexes for a single entity, whereas CreateIndexes covers the whole model.
        /// </summary>
        bool CreateIndex(Entity entity);

        /// <summary>
        /// Ejecuta una instruccion y devuelve el elemento de la primera fila y primera columna del conjunto de resultados 
        /// devuelto por la consulta. Todas las otras columnas y filas se omitirán. 
        /// </summary>
        /// <param name="command">Comando a ejectuar</param>
        /// <param name="commandType">Tipo de consulta</param>
        object Scalar(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        /// <summary>
        /// Ejecuta una instruccion y devuelve el elemento de la primera fila y primera columna del conjunto de resultados 
        /// devuelto por la consulta. Todas las otras columnas y filas se omitirán. 
        /// </summary>
        /// <param name="command">Comando a ejectuar</param>
        /// <param name="parameters">Parámetros a utilizar en la consulta</param>
        /// <param name="commandType">Tipo de consulta</param>
        object Scalar(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        /// <summary>
        /// Ejecuta no query
        /// </summary>
        /// <param name="command">Comando a ejecutar</param>
        /// <param name="commandType">Tipo de consulta</param>
        int Execute(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        /// <summary>
        /// Ejecuta no query
        /// </summary>
        /// <param name="command">Consulta a ejecutar</param>
        /// <param name="parameters">Parámetros a utilizar en la consulta</param>
        /// <param name="commandType">Tipo de consulta</param>
        int Execute(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        /// <summary>
        /// Ejecuta un script
        /// </summary>
        /// <param name="command">El script a ejecutar</param>
        int ExecuteScript(string command);

        /// <summary>
        /// Regresa un DataTable de una consulta
        /// </summary>
        /// <param name="command">Comando a ejecutar</param>
        /// <param name="commandType">Tipo de consulta</param>
        DataTable DataTable(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        /// <summary>
        /// Regresa un DataTable de una consulta
        /// </summary>
        /// <param name="command">Consulta a ejecutar</param>
        /// <param name="parameters">Parámetros a utilizar</param>
        /// <param name="commandType">Tipo de consulta</param>
        DataTable DataTable(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure);

        #endregion

        #endregion
    }

}
