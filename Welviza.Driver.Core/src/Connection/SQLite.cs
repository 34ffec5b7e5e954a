/*
 * Implements IModel as a SQLite storage engine over a single database file through
 * Mono.Data.Sqlite. Every command passes through Comando, which opens the connection on demand,
 * resolves catalog query ids, binds parameters and attaches the current transaction. If the file
 * is missing when the connection opens, it is created with its full schema. Public methods catch
 * exceptions, record the message in LastError and return false, -1 or null. The private entity
 * helpers turn those results back into exceptions through Revisar, so Save and ExecuteScript can
 * roll back the transaction they own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Welviza.Driver.Core.Connection
{
    /// <summary>
    /// Motor SQLite de IModel: un archivo por emisor, sobre Mono.Data.Sqlite. Los identificadores
    /// de consulta se buscan en IAccess.Query; el parámetro pWhere es un fragmento de SQL que se
    /// pega en el texto donde la consulta dice @pWhere, los demás parámetros se enlazan por nombre.
    /// </summary>
    public class SQLite : Base, IModel
    {
        private const string pWhere = "pWhere";
        private IAccess access;
        private string databaseFile;
        private string commandsFile;
        private SqliteConnection cnn;
        /// <summary>
        /// Holds the open transaction, or null. Comando assigns it to every command, so all work
        /// between BeginTransaction and Terminar shares it. Terminar always resets it to null.
        /// </summary>
        private SqliteTransaction trn;
        /// <summary>
        /// Set only through ReemplazarComillasSimples, and read only by Texto. It affects the
        /// pasted pWhere text, never bound parameters.
        /// </summary>
        private bool reemplazarComillas;
        private bool escaparSaltos;

        /// <param name="access">Entidades y catálogo de consultas.</param>
        /// <param name="databaseFile">Archivo de la base de datos del emisor.</param>
        /// <param name="commandsFile">Script que llena una base nueva después de crear sus tablas.</param>
        public SQLite(IAccess access, string databaseFile, string commandsFile = null)
        {
            this.access = access;
            this.databaseFile = databaseFile;
            this.commandsFile = commandsFile;
        }

        #region ***Propiedades***
        public bool TransactionInProgress
        {
            // Stays true from BeginTransaction until Terminar runs, whether the commit or rollback
            // then succeeds or not.
            get { return trn != null; }
        }

        public bool ReemplazarComillasSimples
        {
            set { reemplazarComillas = value; }
        }

        public bool EscapeLineJump
        {
            set { escaparSaltos = value; }
        }

        public Features.State State
        {
            // A null connection reads as Close, so after Disconnect the next command reconnects
            // through Abrir.
            get { return cnn != null && cnn.State == ConnectionState.Open ? Features.State.Open : Features.State.Close; }
        }

        public string LastError { get; private set; }
        #endregion

        #region ***Conexión***
        public bool Connect()
        {
            try
            {
                // An open connection is reused, so repeated calls are cheap and do not reopen the
                // file.
                if (State == Features.State.Open)
                    return true;
                // CreateDatabaseStructure opens cnn itself and stays connected on success, so its
                // result is the connection result.
                if (!File.Exists(databaseFile))
                    return CreateDatabaseStructure(databaseFile);
                cnn = new SqliteConnection("Data Source=" + databaseFile + ";Version=3;");
                cnn.Open();
                return true;
            }
            catch (Exception ex)
            {
                return Error(ex);
            }
        }

        public bool Disconnect()
        {
            try
            {
                // Any pending transaction is rolled back before closing, so uncommitted work is
                // never kept by a disconnect.
                if (trn != null)
                    RollBackTransaction();
                if (cnn != null)
                    cnn.Close();
                cnn = null;
                return true;
            }
            catch (Exception ex)
            {
                return Error(ex);
            }
        }

        public bool Use(string databaseName)
        {
            Disconnect();
            // A name with an extension is used as a path. A bare name goes next to the current
            // file with ".sqlite" added: current "C:\datos\a.sqlite" and Use("b") give
            // "C:\datos\b.sqlite". Connect then creates that file if it does not exist.
            databaseFile = Path.HasExtension(databaseName) ? databaseName
                : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(databaseFile)), databaseName + ".sqlite");
            return Connect();
        }

        public bool Ping()
        {
            // Scalar returns null on failure, while SELECT 1 on a working connection returns 1.
            return Connect() && Scalar("SELECT 1", Features.CommandType.CommandText) != null;
        }

        public bool BeginTransaction()
        {
            try
            {
                // Abrir connects first, or throws with LastError, so a transaction can be started
                // on a closed instance.
                Abrir();
                trn = cnn.BeginTransaction();
                return true;
            }
            catch (Exception ex)
            {
                return Error(ex);
            }
        }

        public bool CommitTransaction()
        {
            return Terminar(true);
        }

        public bool RollBackTransaction()
        {
            return Terminar(false);
        }

        /// <summary>
        /// Shared by commit and rollback. A missing transaction is thrown inside the try, so it
        /// ends up as false plus LastError. The finally block clears trn even when Commit throws,
        /// so later commands run without a transaction.
        /// </summary>
        private bool Terminar(bool confirmar)
        {
            try
            {
                if (trn == null)
                    throw new InvalidOperationException("No hay una transacción en curso.");
                if (confirmar)
                    trn.Commit();
                else
                    trn.Rollback();
                return true;
            }
            catch (Exception ex)
            {
                return Error(ex);
            }
            finally
            {
                trn = null;
            }
        }
        #endregion

        #region ***Comandos***
        /// <summary>
        /// The default command type is StoreProcedure, so a bare string is looked up in the catalog
        /// unless CommandText is passed.
        /// </summary>
        public object Scalar(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            return Scalar(command, null, commandType);
        }

        /// <summary>
        /// Null is returned both on error and when the query yields no row, so LastError is the
        /// only way to tell the two apart. LastError is not cleared by successful calls.
        /// </summary>
        public object Scalar(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            try
            {
                using (SqliteCommand cmd = Comando(command, parameters, commandType))
                    return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Error(ex);
                return null;
            }
        }

        public int Execute(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            return Execute(command, null, commandType);
        }

        /// <summary>
        /// Returns -1 on any failure. Revisar, CreateTable and CreateTablesStructure treat a
        /// negative count as failure.
        /// </summary>
        public int Execute(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            try
            {
                using (SqliteCommand cmd = Comando(command, parameters, commandType))
                    return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Ejecuta un script de varias sentencias en una transacción; regresa los renglones afectados.
        /// </summary>
        public int ExecuteScript(string command)
        {
            // The method begins and commits a transaction only when none is open. Inside a
            // caller's transaction it just runs, and leaves commit or rollback to that caller.
            bool propia = trn == null;
            try
            {
                if (propia && !BeginTransaction())
                    return -1;
                int n;
                using (SqliteCommand cmd = Comando(command, null, Features.CommandType.CommandText))
                    n = cmd.ExecuteNonQuery();
                if (propia)
                    CommitTransaction();
                return n;
            }
            catch (Exception ex)
            {
                // Only a transaction this call began is rolled back here; an outer one stays open
                // for its owner.
                if (propia && trn != null)
                    RollBackTransaction();
                Error(ex);
                return -1;
            }
        }

        public DataTable DataTable(string command, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            return DataTable(command, null, commandType);
        }

        /// <summary>
        /// Returns null on failure, and an empty table when the query matches no rows.
        /// </summary>
        public DataTable DataTable(string command, Parameters parameters, Features.CommandType commandType = Features.CommandType.StoreProcedure)
        {
            try
            {
                using (SqliteCommand cmd = Comando(command, parameters, commandType))
                    return Llenar(cmd);
            }
            catch (Exception ex)
            {
                Error(ex);
                return null;
            }
        }

        public List<string> GetColumns(string query, Parameters parameters)
        {
            try
            {
                // The argument is first looked up as a catalog id; an empty catalog result means
                // it is run as literal SQL.
                string sql = access.Query == null ? "" : access.Query.GetQuery(query);
                using (SqliteCommand cmd = Comando(sql == "" ? query : sql, parameters, Features.CommandType.CommandText))
                using (SqliteDataReader rd = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    List<string> columnas = new List<string>();
                    for (int i = 0; i < rd.FieldCount; i++)
                        columnas.Add(rd.GetName(i));
                    return columnas;
                }
            }
            catch (Exception ex)
            {
                Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Arma el comando: QueryID (y StoreProcedure, que SQLite no tiene) toma el texto del
        /// catálogo; CommandText usa el texto tal cual.
        /// </summary>
        private SqliteCommand Comando(string command, Parameters parameters, Features.CommandType commandType)
        {
            // Abrir runs first, so cnn is open before the command is built on it.
            Abrir();
            string sql = command;
            // SQLite has no stored procedures, so StoreProcedure resolves through the catalog
            // exactly like QueryID.
            if (commandType == Features.CommandType.QueryID || commandType == Features.CommandType.StoreProcedure)
            {
                sql = access.Query == null ? "" : access.Query.GetQuery(command);
                // An unknown id throws here, and each public caller converts that into LastError.
                if (string.IsNullOrEmpty(sql))
                    throw new ArgumentException("No existe la consulta '" + command + "' en el catálogo.");
            }
            SqliteCommand cmd = new SqliteCommand(cnn);
            // A null trn leaves the command in autocommit.
            cmd.Transaction = trn;
            string where = "";
            if (parameters != null)
            {
                foreach (Parameter p in parameters)
                {
                    // Example: query "SELECT * FROM t WHERE @pWhere AND id = @id" with pWhere
                    // "activo = 1" and id 5 becomes "... WHERE activo = 1 AND id = @id", with @id
                    // bound to 5. A null value binds as DBNull.
                    if (p.Name == pWhere)
                        where = Texto(Convert.ToString(p.Value));
                    else
                        cmd.Parameters.Add(new SqliteParameter("@" + p.Name, p.Value ?? DBNull.Value));
                }
            }
            // The replacement runs even without a pWhere parameter, leaving an empty string in its
            // place. It hits every occurrence, including the start of any longer name beginning
            // with "@pWhere".
            cmd.CommandText = sql.Replace("@" + pWhere, where);
            return cmd;
        }

        /// <summary>
        /// With both flags set, "O'Neil\r\n" becomes "O''Neil" followed by two spaces. With neither
        /// flag set, the text passes through unchanged.
        /// </summary>
        private string Texto(string valor)
        {
            if (reemplazarComillas)
                valor = valor.Replace("'", "''");
            if (escaparSaltos)
                valor = valor.Replace("\r", " ").Replace("\n", " ");
            return valor;
        }

        private DataTable Llenar(SqliteCommand cmd)
        {
            DataTable dt = new DataTable();
            using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Turns Connect's false into an exception carrying LastError, so Comando's callers stop in
        /// their own catch blocks.
        /// </summary>
        private void Abrir()
        {
            if (State != Features.State.Open && !Connect())
                throw new InvalidOperationException(LastError);
        }

        /// <summary>
        /// Returns false so catch blocks can write "return Error(ex)". Only the message is kept.
        /// </summary>
        private bool Error(Exception ex)
        {
            LastError = ex.Message;
            return false;
        }
        #endregion

        #region ***Entidades***
        public bool ValidateRequieredFields(Entity entity)
        {
            foreach (Field f in entity)
            {
                if (!f.IsRequiered)
                    continue;
                // A field counts as empty when it is null, DBNull, blank after Trim, or a
                // collection with no items. The check stops at the first empty required field.
                bool vacio = f.Value == null || f.Value is DBNull || (f.Value is string && ((string)f.Value).Trim() == "")
                    || (f.isCollection && ((IList)f.Value).Count == 0);
                if (vacio)
                {
                    LastError = "El campo '" + f.Name + "' es requerido.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the row physically. It returns false both on error and when no row has that id.
        /// </summary>
        public bool Delete(string tableName, long id, int version)
        {
            Parameters pars = new Parameters();
            pars.Add("id", id);
            return Execute("DELETE FROM " + tableName + " WHERE " + SystemFielsdName.GetIDFieldName(version) + " = @id", pars, Features.CommandType.CommandText) > 0;
        }

        /// <summary>
        /// Marks the row as deleted and stamps the update date, but keeps the row. Child
        /// collections skip rows marked this way when loading, but Load by id or GUID still finds
        /// them.
        /// </summary>
        public bool LogicalDelete(string tableName, long id, int version)
        {
            Parameters pars = new Parameters();
            pars.Add("id", id);
            pars.Add("ahora", DateTime.Now);
            return Execute("UPDATE " + tableName + " SET " + SystemFielsdName.GetLogicalDeleteFieldName(version) + " = 1, "
                + SystemFielsdName.GetUpdateDateFieldName(version) + " = @ahora WHERE " + SystemFielsdName.GetIDFieldName(version) + " = @id", pars, Features.CommandType.CommandText) > 0;
        }

        public bool Load(Entity entity, long id)
        {
            Parameters pars = new Parameters();
            pars.Add("id", id);
            return Cargar(entity, SystemFielsdName.GetIDFieldName(entity.VersionEntidad) + " = @id", pars);
        }

        /// <summary>
        /// Carga por GUID, o por una expresión WHERE cuando el texto no es un GUID.
        /// </summary>
        public bool Load(Entity entity, string guidORExpr)
        {
            Guid guid;
            Parameters pars = new Parameters();
            // Any text that does not parse as a GUID becomes the raw WHERE clause, with no bound
            // parameters, for example "codigo = 'A1'".
            if (!Guid.TryParse(guidORExpr, out guid))
                return Cargar(entity, guidORExpr, pars);
            // The GUID is bound exactly as the caller wrote it. Guardar stores Guid.ToString()
            // text, so a match needs the same text form.
            pars.Add("guid", guidORExpr);
            return Cargar(entity, SystemFielsdName.GetGUIDFieldName(entity.VersionEntidad) + " = @guid", pars);
        }

        private bool Cargar(Entity entity, string where, Parameters pars)
        {
            try
            {
                // LIMIT 1 keeps only the first matching row. A null table means DataTable has
                // already written LastError.
                DataTable dt = DataTable("SELECT * FROM " + entity.TableName + " WHERE " + where + " LIMIT 1", pars, Features.CommandType.CommandText);
                if (dt == null)
                    return false;
                if (dt.Rows.Count == 0)
                {
                    LastError = "No se encontró el registro en " + entity.TableName + ".";
                    return false;
                }
                Llenar(entity, dt.Rows[0]);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from Llenar, such as a failed child query, also end up here.
                return Error(ex);
            }
        }

        /// <summary>
        /// Pasa un renglón a la entidad: las referencias quedan como una instancia con solo su id,
        /// las colecciones como la lista (nunca nula) de sus hijos completos.
        /// </summary>
        private void Llenar(Entity entity, DataRow row)
        {
            int v = entity.VersionEntidad;
            // System columns come first, so entity.IdField already holds this row's id when the
            // collection queries below need it.
            SystemFielsdName.SetIdFieldValue(entity, Convert.ToInt32(row[SystemFielsdName.GetIDFieldName(v)]));
            // A NULL date becomes DateTime.MinValue, which Guardar writes back as NULL, so a round
            // trip keeps it empty.
            SystemFielsdName.SetCreatedDateFieldValue(entity, Fecha(row[SystemFielsdName.GetCreatedDateFieldName(v)]));
            SystemFielsdName.SetUpdateDateFieldValue(entity, Fecha(row[SystemFielsdName.GetUpdateDateFieldName(v)]));
            SystemFielsdName.SetGUIDFieldValue(entity, Convert.ToString(row[SystemFielsdName.GetGUIDFieldName(v)]));
            // A NULL deleted flag reads as false.
            SystemFielsdName.SetLogicalDeleteFieldValue(entity, !(row[SystemFielsdName.GetLogicalDeleteFieldName(v)] is DBNull) && Convert.ToBoolean(row[SystemFielsdName.GetLogicalDeleteFieldName(v)]));
            foreach (Field f in entity)
            {
                if (f.isCollection)
                {
                    List<Entity> hijos = new List<Entity>();
                    // f.Type holds a prototype entity. Nueva makes a fresh instance of its runtime
                    // type, which supplies the child table name and version.
                    Entity tipo = Nueva(f.Type);
                    Parameters pars = new Parameters();
                    pars.Add("id", entity.IdField);
                    // Children are matched on the foreign field equal to the parent id, skip
                    // logically deleted rows and come in id order. Each child goes through Llenar
                    // recursively, so its own collections load too.
                    DataTable dt = DataTable("SELECT * FROM " + tipo.TableName + " WHERE " + f.ForeignField + " = @id AND "
                        + SystemFielsdName.GetLogicalDeleteFieldName(tipo.VersionEntidad) + " = 0 ORDER BY " + SystemFielsdName.GetIDFieldName(tipo.VersionEntidad), pars, Features.CommandType.CommandText);
                    // Throwing here aborts the whole load in Cargar, instead of leaving a
                    // partially filled list.
                    if (dt == null)
                        throw new InvalidOperationException(LastError);
                    foreach (DataRow r in dt.Rows)
                    {
                        Entity hijo = Nueva(f.Type);
                        Llenar(hijo, r);
                        hijos.Add(hijo);
                    }
                    f.Value = hijos;
                }
                else if (f.Type is Entity)
                {
                    Entity referencia = Nueva(f.Type);
                    // A reference becomes a stub holding only its id; a NULL foreign key gives id
                    // 0, which Guardar saves back as NULL.
                    object id = row[f.Name];
                    SystemFielsdName.SetIdFieldValue(referencia, id is DBNull ? 0 : Convert.ToInt32(id));
                    f.Value = referencia;
                }
                else
                {
                    f.Value = row[f.Name] is DBNull ? null : row[f.Name];
                }
            }
        }

        private static DateTime Fecha(object valor)
        {
            return valor is DBNull ? DateTime.MinValue : Convert.ToDateTime(valor);
        }

        private static Entity Nueva(object tipo)
        {
            // Requires the prototype's type to have a public parameterless constructor.
            return (Entity)Activator.CreateInstance(tipo.GetType());
        }

        /// <summary>
        /// Inserta (id 0) o actualiza la entidad, sus referencias nuevas y sus colecciones, en una
        /// sola transacción.
        /// </summary>
        public bool Save(Entity entity)
        {
            // Same transaction ownership as ExecuteScript. Any exception from the recursive
            // Guardar rolls back the parent, its references and its children together.
            bool propia = trn == null;
            try
            {
                if (propia && !BeginTransaction())
                    return false;
                Guardar(entity, false);
                if (propia)
                    CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                if (propia && trn != null)
                    RollBackTransaction();
                return Error(ex);
            }
        }

        /// <param name="insertar">El padre se acaba de insertar: el hijo es un renglón nuevo aunque traiga id.</param>
        private void Guardar(Entity entity, bool insertar)
        {
            int v = entity.VersionEntidad;
            string campoId = SystemFielsdName.GetIDFieldName(v);
            string campoActualizado = SystemFielsdName.GetUpdateDateFieldName(v);
            // The row is inserted when the parent forces it or when the id is 0; otherwise it is
            // updated by id.
            insertar = insertar || entity.IdField == 0;
            DateTime ahora = DateTime.Now;
            Parameters pars = new Parameters();
            List<string> columnas = new List<string>();
            foreach (Field f in entity)
            {
                if (f.isCollection)
                    continue;
                object valor = f.Value;
                if (f.Type is Entity)
                {
                    Entity referencia = valor as Entity;
                    // A new reference is saved first only if it carries some plain value, per
                    // TieneDatos. Its id is 0, so it is inserted; a reference with no data is
                    // stored as NULL.
                    if (referencia != null && referencia.IdField == 0 && TieneDatos(referencia))
                        Guardar(referencia, false);
                    // The column receives the referenced id, or NULL when there is no reference or
                    // it still has id 0.
                    valor = referencia == null || referencia.IdField == 0 ? null : (object)referencia.IdField;
                }
                // Un texto vacío o la fecha mínima (new DateTime()) no es un valor: se guarda NULL, como un campo sin asignar.
                if (valor is string && (string)valor == "" || valor is DateTime && (DateTime)valor == DateTime.MinValue)
                    valor = null;
                // Collections have no column, and system columns are added separately below, so
                // the list holds only the entity's own fields.
                columnas.Add(f.Name);
                pars.Add(f.Name, valor);
            }
            // One update-date parameter serves both branches: the insert lists it as a column, and
            // the update appends it to the SET text.
            pars.Add(campoActualizado, ahora);
            if (insertar)
            {
                // Every insert gets a fresh GUID, including children that are re-inserted under a
                // new parent.
                string guid = Guid.NewGuid().ToString();
                columnas.Add(SystemFielsdName.GetCreatedDateFieldName(v));
                pars.Add(SystemFielsdName.GetCreatedDateFieldName(v), ahora);
                columnas.Add(SystemFielsdName.GetLogicalDeleteFieldName(v));
                pars.Add(SystemFielsdName.GetLogicalDeleteFieldName(v), false);
                columnas.Add(SystemFielsdName.GetGUIDFieldName(v));
                pars.Add(SystemFielsdName.GetGUIDFieldName(v), guid);
                columnas.Add(campoActualizado);
                // For fields Codigo and Nombre this produces "INSERT INTO T (Codigo, Nombre,
                // <created>, <deleted>, <guid>, <updated>) VALUES (@Codigo, @Nombre, @<created>,
                // ...)", with names from SystemFielsdName.
                Revisar(Execute("INSERT INTO " + entity.TableName + " (" + string.Join(", ", columnas) + ") VALUES ("
                    + string.Join(", ", columnas.Select(c => "@" + c)) + ")", pars, Features.CommandType.CommandText));
                // last_insert_rowid belongs to this connection. It is read right after this INSERT
                // and before any child insert, so it is this row's id.
                SystemFielsdName.SetIdFieldValue(entity, Convert.ToInt32(Scalar("SELECT last_insert_rowid()", Features.CommandType.CommandText)));
                SystemFielsdName.SetCreatedDateFieldValue(entity, ahora);
                SystemFielsdName.SetGUIDFieldValue(entity, guid);
                SystemFielsdName.SetLogicalDeleteFieldValue(entity, false);
            }
            else
            {
                pars.Add(campoId, entity.IdField);
                // An update leaves the created date, GUID and deleted flag untouched.
                Revisar(Execute("UPDATE " + entity.TableName + " SET " + string.Join(", ", columnas.Select(c => c + " = @" + c))
                    + ", " + campoActualizado + " = @" + campoActualizado + " WHERE " + campoId + " = @" + campoId, pars, Features.CommandType.CommandText));
            }
            SystemFielsdName.SetUpdateDateFieldValue(entity, ahora);

            // Collections are saved in a second pass, after the parent row exists, so children can
            // point at its id.
            foreach (Field f in entity)
            {
                IList lista = f.isCollection ? f.Value as IList : null;
                // A collection whose value is not an IList, such as null, is skipped entirely, and
                // its rows in the database are left as they are.
                if (lista == null)
                    continue;
                Entity tipo = Nueva(f.Type);
                List<int> ids = new List<int>();
                foreach (Entity hijo in lista)
                {
                    // Setting the child's foreign field to the parent makes the child's reference
                    // branch write the parent's id. Because that id is non-zero, the parent is not
                    // saved again.
                    foreach (Field fh in hijo)
                        if (fh.Name == f.ForeignField)
                            fh.Value = entity;
                    // After a parent insert, children are inserted even if they carry ids from
                    // elsewhere, so copied trees get new rows.
                    Guardar(hijo, insertar);
                    ids.Add(hijo.IdField);
                }
                if (!insertar)
                {
                    Parameters p = new Parameters();
                    p.Add("id", entity.IdField);
                    Revisar(Execute("DELETE FROM " + tipo.TableName + " WHERE " + f.ForeignField + " = @id"
                        + (ids.Count > 0 ? " AND " + SystemFielsdName.GetIDFieldName(tipo.VersionEntidad) + " NOT IN (" + string.Join(",", ids) + ")" : ""), p, Features.CommandType.CommandText));
                }
            }
        }

        /// <summary>
        /// Converts Execute's -1 into an exception carrying LastError, so Save's catch block rolls
        /// back.
        /// </summary>
        private void Revisar(int renglones)
        {
            if (renglones < 0)
                throw new InvalidOperationException(LastError);
        }

        /// <summary>
        /// Only non-null plain fields count as data; references and collections are ignored, and an
        /// empty string still counts.
        /// </summary>
        private static bool TieneDatos(Entity entity)
        {
            foreach (Field f in entity)
                if (!f.isCollection && !(f.Type is Entity) && f.Value != null)
                    return true;
            return false;
        }
        #endregion

        #region ***Estructura***
        public bool CreateTable(Entity entity, bool createIndex)
        {
            int v = entity.VersionEntidad;
            List<string> columnas = new List<string>();
            // Column order is id, then entity fields, then the created date, update date, deleted
            // flag and GUID. Collections get no column, because they live in the child table's
            // foreign field.
            columnas.Add(SystemFielsdName.GetIDFieldName(v) + " INTEGER PRIMARY KEY AUTOINCREMENT");
            foreach (Field f in entity)
                if (!f.isCollection)
                    columnas.Add(f.Name + " " + TipoColumna(f));
            columnas.Add(SystemFielsdName.GetCreatedDateFieldName(v) + " DATETIME");
            columnas.Add(SystemFielsdName.GetUpdateDateFieldName(v) + " DATETIME");
            columnas.Add(SystemFielsdName.GetLogicalDeleteFieldName(v) + " BOOLEAN NOT NULL DEFAULT 0");
            columnas.Add(SystemFielsdName.GetGUIDFieldName(v) + " VARCHAR(36)");
            // IF NOT EXISTS leaves an existing table as it is, so fields added to the entity later
            // get no column here.
            if (Execute("CREATE TABLE IF NOT EXISTS " + entity.TableName + " (" + string.Join(", ", columnas) + ")", Features.CommandType.CommandText) < 0)
                return false;
            return !createIndex || CreateIndex(entity);
        }

        private static string TipoColumna(Field f)
        {
            // A reference is stored as the integer id of the referenced row.
            if (f.Type is Entity)
                return "INTEGER";
            switch (Convert.ToString(f.Type))
            {
                case "string":
                    int largo;
                    // A numeric Size below 8192 gives VARCHAR: "50" gives VARCHAR(50), while
                    // "10000", an empty Size or a non-numeric Size gives TEXT.
                    return int.TryParse(f.Size, out largo) && largo < 8192 ? "VARCHAR(" + largo + ")" : "TEXT";
                case "int":
                case "long":
                    return "INTEGER";
                case "decimal":
                    // Without a Size, decimal columns are DECIMAL(19,8); otherwise the Size text
                    // is used as the precision as written.
                    return "DECIMAL(" + (string.IsNullOrEmpty(f.Size) ? "19,8" : f.Size) + ")";
                case "datetime":
                    return "DATETIME";
                case "bool":
                    return "BOOLEAN";
                case "mediumblob":
                    return "BLOB";
                // Type names are compared exactly, so an unlisted or differently cased name falls
                // back to TEXT.
                default:
                    return "TEXT";
            }
        }

        /// <summary>
        /// Un índice por cada campo único y por cada referencia. No son UNIQUE: una baja lógica no
        /// debe impedir volver a usar un código.
        /// </summary>
        public bool CreateIndex(Entity entity)
        {
            foreach (Field f in entity)
            {
                // Only unique fields and references are indexed; collections have no column to
                // index.
                if (f.isCollection || !(f.IsUnique || f.Type is Entity))
                    continue;
                // Index names follow ix_<table>_<field>. The first failure stops the loop, and any
                // earlier indexes remain.
                if (Execute("CREATE INDEX IF NOT EXISTS ix_" + entity.TableName + "_" + f.Name + " ON " + entity.TableName + " (" + f.Name + ")", Features.CommandType.CommandText) < 0)
                    return false;
            }
            return true;
        }

        public bool CreateIndexes()
        {
            foreach (Entity e in access.Entities)
                if (!CreateIndex(e))
                    return false;
            return true;
        }

        /// <summary>
        /// Las tablas de todas las entidades más cfgMain(id, value), la configuración general.
        /// </summary>
        public bool CreateTablesStructure()
        {
            // Tables are created in the order of access.Entities and stop at the first failure;
            // cfgMain is added last.
            foreach (Entity e in access.Entities)
                if (!CreateTable(e, false))
                    return false;
            return Execute("CREATE TABLE IF NOT EXISTS cfgMain (id VARCHAR(10) PRIMARY KEY, value TEXT)", Features.CommandType.CommandText) >= 0;
        }

        /// <summary>
        /// Crea el archivo, sus tablas e índices y corre el script de comandos; queda conectado.
        /// </summary>
        public bool CreateDatabaseStructure(string databaseName)
        {
            try
            {
                // Releases the current file and any pending transaction before switching to the
                // new file.
                Disconnect();
                databaseFile = databaseName;
                SqliteConnection.CreateFile(databaseFile);
                cnn = new SqliteConnection("Data Source=" + databaseFile + ";Version=3;");
                cnn.Open();
                // Tables come first, then indexes, then the commands script, which ExecuteScript
                // runs in its own transaction.
                bool ok = CreateTablesStructure() && CreateIndexes()
                    && (string.IsNullOrEmpty(commandsFile) || ExecuteScript(File.ReadAllText(commandsFile)) >= 0);
                if (!ok)
                {
                    // The message is saved across Disconnect, which may overwrite it, and the
                    // failed file is deleted so the next Connect tries to create it again.
                    string error = LastError;
                    Disconnect();
                    File.Delete(databaseFile);
                    LastError = error;
                }
                return ok;
            }
            catch (Exception ex)
            {
                return Error(ex);
            }
        }
        #endregion
    }
}
