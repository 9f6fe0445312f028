/*
 * Holds a set of optional filter criteria as ten pairs. Each bool Fil_ property sits beside a
 * vFil_ property with the same suffix that carries the value: a string for Referencia, Reservante
 * and Nombre, and an int for the other seven. The class only stores these; it neither reads the
 * flags nor applies any filter.
 */
namespace Seven.Front.Objects
{
    public class OHCheckInFiltroResRL
    {
        /// <summary>
        /// Under the parameterless constructor every flag is false, every int value is 0 and every
        /// string is null. A flag and its value are set independently, so a value may be present
        /// while its flag is false.
        /// </summary>
        private bool _Fil_Referencia;
        /// <summary>
        /// String values are kept exactly as given, with no trimming, case change or null check.
        /// </summary>
        private string _vFil_Referencia;
        private bool _Fil_Tarifa;
        private int _vFil_Tarifa;
        private bool _Fil_Vuelo;
        private int _vFil_Vuelo;
        private bool _Fil_Nacionalidad;
        private int _vFil_Nacionalidad;
        private bool _Fil_Reservante;
        private string _vFil_Reservante;
        private bool _Fil_Nombre;
        private string _vFil_Nombre;
        private bool _Fil_Grupo;
        private int _vFil_Grupo;
        private bool _Fil_Perfil;
        private int _vFil_Perfil;
        private bool _Fil_Origen;
        private int _vFil_Origen;
        /// <summary>
        /// Fil_Roon and vFil_Roon keep that spelling in the field, property and constructor
        /// parameter names, so all three must be referenced as written.
        /// </summary>
        private bool _Fil_Roon;
        private int _vFil_Roon;

        public OHCheckInFiltroResRL() { }

        /// <summary>
        /// Arguments come in flag-then-value pairs, in declaration order. Because seven pairs are
        /// bool then int, a whole pair passed in another int pair's slot still compiles; for
        /// example, the Grupo arguments placed where the Perfil ones belong.
        /// </summary>
        public OHCheckInFiltroResRL(bool Fil_Referencia, string vFil_Referencia, bool Fil_Tarifa, int vFil_Tarifa, bool Fil_Vuelo, int vFil_Vuelo, bool Fil_Nacionalidad, int vFil_Nacionalidad, bool Fil_Reservante, string vFil_Reservante, bool Fil_Nombre, string vFil_Nombre, bool Fil_Grupo, int vFil_Grupo, bool Fil_Perfil, int vFil_Perfil, bool Fil_Origen, int vFil_Origen, bool Fil_Roon, int vFil_Roon)
        {
            this.Fil_Referencia = Fil_Referencia;
            this.vFil_Referencia = vFil_Referencia;
            this.Fil_Tarifa = Fil_Tarifa;
            this.vFil_Tarifa = vFil_Tarifa;
            this.Fil_Vuelo = Fil_Vuelo;
            this.vFil_Vuelo = vFil_Vuelo;
            this.Fil_Nacionalidad = Fil_Nacionalidad;
            this.vFil_Nacionalidad = vFil_Nacionalidad;
            this.Fil_Reservante = Fil_Reservante;
            this.vFil_Reservante = vFil_Reservante;
            this.Fil_Nombre = Fil_Nombre;
            this.vFil_Nombre = vFil_Nombre;
            this.Fil_Grupo = Fil_Grupo;
            this.vFil_Grupo = vFil_Grupo;
            this.Fil_Perfil = Fil_Perfil;
            this.vFil_Perfil = vFil_Perfil;
            this.Fil_Origen = Fil_Origen;
            this.vFil_Origen = vFil_Origen;
            this.Fil_Roon = Fil_Roon;
            this.vFil_Roon = vFil_Roon;
        }       

        /// <summary>
        /// Every property here is a direct pass-through; setting a flag does not touch its value,
        /// and setting a value does not touch its flag.
        /// </summary>
        public bool Fil_Referencia { get { return _Fil_Referencia; } set { _Fil_Referencia = value; } }

        public string vFil_Referencia { get { return _vFil_Referencia; } set { _vFil_Referencia = value; } }

        public bool Fil_Tarifa { get { return _Fil_Tarifa; } set { _Fil_Tarifa = value; } }

        public int vFil_Tarifa { get { return _vFil_Tarifa; } set { _vFil_Tarifa = value; } }

        public bool Fil_Vuelo { get { return _Fil_Vuelo; } set { _Fil_Vuelo = value; } }

        public int vFil_Vuelo { get { return _vFil_Vuelo; } set { _vFil_Vuelo = value; } }

        public bool Fil_Nacionalidad { get { return _Fil_Nacionalidad; } set { _Fil_Nacionalidad = value; } }

        public int vFil_Nacionalidad { get { return _vFil_Nacionalidad; } set { _vFil_Nacionalidad = value; } }

        public bool Fil_Reservante { get { return _Fil_Reservante; } set { _Fil_Reservante = value; } }

        public string vFil_Reservante { get { return _vFil_Reservante; } set { _vFil_Reservante = value; } }

        public bool Fil_Nombre { get { return _Fil_Nombre; } set { _Fil_Nombre = value; } }

        public string vFil_Nombre { get { return _vFil_Nombre; } set { _vFil_Nombre = value; } }

        public bool Fil_Grupo { get { return _Fil_Grupo; } set { _Fil_Grupo = value; } }

        public int vFil_Grupo { get { return _vFil_Grupo; } set { _vFil_Grupo = value; } }

        public bool Fil_Perfil { get { return _Fil_Perfil; } set { _Fil_Perfil = value; } }

        public int vFil_Perfil { get { return _vFil_Perfil; } set { _vFil_Perfil = value; } }

        public bool Fil_Origen { get { return _Fil_Origen; } set { _Fil_Origen = value; } }

        public int vFil_Origen { get { return _vFil_Origen; } set { _vFil_Origen = value; } }

        public bool Fil_Roon { get { return _Fil_Roon; } set { _Fil_Roon = value; } }

        public int vFil_Roon { get { return _vFil_Roon; } set { _vFil_Roon = value; } }
    }
}
