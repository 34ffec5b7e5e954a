// Sustituto (stand-in) del control COM Microsoft Script Control (msscript.ocx), que no existe fuera
// de Windows: el mismo uso (Language, AddCode, AddObject, Eval) sobre el intérprete de JavaScript Jint.
namespace MSScriptControl
{
    public class ScriptControl
    {
        private readonly Jint.Engine motor = new Jint.Engine();

        /// <summary>Solo se usa JavaScript.</summary>
        public string Language { get; set; }

        /// <summary>Ejecuta el código; sus funciones quedan disponibles para Eval.</summary>
        public void AddCode(string code)
        {
            motor.Execute(code);
        }

        /// <summary>Publica un objeto de .NET con ese nombre global.</summary>
        public void AddObject(string name, object obj, bool addMembers)
        {
            motor.SetValue(name, obj);
        }

        public object Eval(string expression)
        {
            return motor.Evaluate(expression).ToObject();
        }
    }
}
