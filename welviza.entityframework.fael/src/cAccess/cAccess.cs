/*
 * Implements IAccess as a fixed registry of entity instances plus connection settings. The
 * constructor fills Entities with one new instance of each of 25 entity classes, in a set order.
 * User, Password, Server and Query are never assigned here, so they stay null until a caller sets
 * them. The public setter on Entities lets a caller replace the whole list after construction.
 */
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael.cAccess
{
    public class cAccess : IAccess
    {
        /// <summary>
        /// Each cAccess gets its own fresh instances, so two cAccess objects never share entity
        /// objects.
        /// </summary>
        public List<Welviza.Driver.Core.Entity> Entities { get; set; }

        /// <summary>
        /// Nothing in this class reads or checks these settings, so empty or null values are not
        /// rejected here.
        /// </summary>
        public string User { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public Query Query { get; set; }

        public cAccess()
        {
            // The list must exist before the Adds below, or the first Add would throw
            // NullReferenceException.
            Entities = new List<Entity>();

            // _entity is typed as the Entity base and reused for every entry, so each concrete
            // class added must derive from Entity.
            Entity _entity = new welviza.entityframework.fael.cancelaciones();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cartaporte();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cfd2();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cfd2_detalle_pago();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cfd2_pago();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cfd2_rel();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.cliente();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.concepto();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.dcfd2();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.detalle_pago_impuestodr();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.domicilio();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.emisor();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.estado();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.folio();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.grupousuarios();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.grupousuario_usuario();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.impuestoslocales();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.municipio();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.pais();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.regimen();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.serie();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.serie_documento();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.tipocambio();
            Entities.Add(_entity);
            
            _entity = new welviza.entityframework.fael.t_user();
            Entities.Add(_entity);
            
            // This is the last of the 25 entries, so updates sits at index 24, and code that
            // relies on list positions depends on this order.
            _entity = new welviza.entityframework.fael.updates();
            Entities.Add(_entity);
            
        }
    }
}
