/*
 * Exposes a database driver as a thin facade: each member forwards straight to the IModel given to
 * the constructor, so connection state, transactions, the last error and the quote and line-break
 * flags all live in that model. Its only logic of its own is choosing a command type: overloads
 * that omit one pass the default stored by the constructor, while the others pass the caller's
 * value unchanged.
 */
using static Welviza.Driver.Core.Features;
using Welviza.Driver.Core;
using System.Collections.Generic;


namespace Welviza.Driver
{
	public class Driver : Core.Base
	{
		/// <summary>
		/// Target of every call; the constructor does not check it for null, so a null model makes
		/// every member throw NullReferenceException on first use.
		/// </summary>
		private Core.IModel model;
		/// <summary>
		/// Command type sent by each Scalar, Execute and DataTable overload that has no commandType
		/// argument.
		/// </summary>
		private CommandType tipoComandoPredeterminado;
		
		public Driver(Core.IModel model, CommandType _tipoComandoPredeterminado)
		{
			this.model=model;
			this.tipoComandoPredeterminado=_tipoComandoPredeterminado;
		}
		
		public State State
		{
			get { return model.State; }
		}
		
		/// <summary>
		/// Write-only: the value goes straight to the model and cannot be read back through this
		/// class; EscapeLineJump below works the same way.
		/// </summary>
		public bool ReemplazarComillasSimples
		{
			set { model.ReemplazarComillasSimples=value; }
		}
		
		public bool TransactionInProgress
		{
			get{return model.TransactionInProgress;}
		}
		
		public bool EscapeLineJump
		{
			set{model.EscapeLineJump=value;}
		}
		
		public bool Ping()
		{
			return model.Ping();
		}
		
		public bool Use(string databaseName)
		{
			return model.Use(databaseName);
		}
		
		public List<string> GetColumns(string query, Parameters parameters)
		{
			return model.GetColumns(query, parameters);
		}
		
		public bool Disconnect()
		{return model.Disconnect();}
		
		public bool Connect()
		{return model.Connect();}
		
		public bool BeginTransaction()
		{return model.BeginTransaction();}
		
		public bool RollBackTransaction()
		{return model.RollBackTransaction();}
		
		public bool CommitTransaction()
		{return model.CommitTransaction();}
		
		public string LastError
		{
			get{return model.LastError;}
		}
		
		public bool ValidateRequieredFields(Core.Entity entity)
		{
			return model.ValidateRequieredFields(entity);
		}
		
		public bool Delete(string tableName, long id, int version)
		{return model.Delete(tableName, id, version);}
		
		public bool LogicalDelete(string tableName, long id, int version)
		{return model.LogicalDelete(tableName, id, version);}
		
		public bool Save(Core.Entity entity)
		{return model.Save(entity);}
		
		public bool Load(Core.Entity entity, long id)
		{return model.Load(entity, id);}
		
		public bool Load(Core.Entity entity, string guidORExpr)
		{return model.Load(entity, guidORExpr);}
		
		public bool CreateTable(Core.Entity entidad, bool createIndex)
		{return model.CreateTable(entidad, createIndex);}
		
		public bool CreateDatabaseStructure(string databaseName)
		{
			return model.CreateDatabaseStructure(databaseName);
		}
		
		public bool CreateTablesStructure()
		
		{return model.CreateTablesStructure();}
		
		public bool CreateIndexes()
		
		{return model.CreateIndexes();}
		
		public bool CreateIndex(Core.Entity entity)
		
		{return model.CreateIndex(entity);}
		
		/// <summary>
		/// Runs with the constructor's default command type; the next overload lets the caller
		/// choose the type instead.
		/// </summary>
		public object Scalar(string command)
		{
			return model.Scalar(command, tipoComandoPredeterminado);
		}
		
		public object Scalar(string command, CommandType commandType)
		{
			return model.Scalar(command, commandType);
		}
		
		public object Scalar(string command, Parameters parameters)
		{
			return model.Scalar(command, parameters, tipoComandoPredeterminado);
		}
		
		public object Scalar(string command, Parameters parameters, CommandType	commandType)
		{
			return model.Scalar(command, parameters, commandType);
		}
		
		public int Execute(string command, Parameters parameters)
		{
			return model.Execute(command, parameters, tipoComandoPredeterminado);
		}
		
		public int Execute(string command, Parameters parameters, CommandType commandType)
		{
			return model.Execute(command, parameters, commandType);
		}
		
		/// <summary>
		/// A call with only a command string binds here, not to the overload below, because C#
		/// prefers the candidate that needs no default argument, so it runs with the stored default
		/// type.
		/// </summary>
		public int Execute(string command)
		{
			return model.Execute(command, tipoComandoPredeterminado);
		}
		
		/// <summary>
		/// Reached only when commandType is passed explicitly; its CommandText default never
		/// applies to a one-argument call.
		/// </summary>
		public int Execute(string command, Core.Features.CommandType commandType = Core.Features.CommandType.CommandText)
		{
			return model.Execute(command, commandType);
		}
		
		/// <summary>
		/// Passes no command type at all, so how the script is run is left entirely to the model.
		/// </summary>
		public int ExecuteScript(string command)
		{
			return model.ExecuteScript(command);
		}
		
		public System.Data.DataTable DataTable(string command, Parameters parameters)
		{
			return model.DataTable(command, parameters, tipoComandoPredeterminado);
		}
		
		public System.Data.DataTable DataTable(string command, Parameters parameters, Core.Features.CommandType commandType)
		
		{
			return model.DataTable(command, parameters, commandType);
		}
		
		/// <summary>
		/// Like the single-argument Scalar and Execute overloads, this runs with the constructor's
		/// default command type.
		/// </summary>
		public System.Data.DataTable DataTable(string command)
		{
			return model.DataTable(command, tipoComandoPredeterminado);
		}
		
		public System.Data.DataTable DataTable(string command, Core.Features.CommandType commandType)
			
		{
			return model.DataTable(command, commandType);
		}
	}
}
