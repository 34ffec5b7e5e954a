namespace fael.WebApi
{
    /// <summary>Respuesta de la API web de Suite.</summary>
    public class FW_Response
    {
        public bool HasError { get; set; }
        public string MessageErrorFriendly { get; set; }
    }
}
