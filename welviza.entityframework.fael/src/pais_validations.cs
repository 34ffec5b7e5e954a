/*
 * Empty metadata class named by pais's MetadataType, adding no rules.
 */
namespace welviza.entityframework.fael
{
    public class pais_validations
    {
    }
}
