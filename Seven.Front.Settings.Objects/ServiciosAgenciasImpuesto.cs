/*
 * Holds three ints and a bool behind plain get/set properties that store whatever they are given,
 * negative or zero included. The empty constructor leaves the ints at 0 and Activo false; the
 * four-argument constructor sets all of them through the properties.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class ServiciosAgenciasImpuesto
    /// </summary>
    public class ServiciosAgenciasImpuesto
    {
        private int _id_imag;
        /// <summary>
        /// The property name id_cfag also appears on ServicioAgenciaServicioSimple, but nothing in
        /// either class links or checks the two values.
        /// </summary>
        private int _id_cfag;
        private int _id_impu;
        private bool _Activo;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServiciosAgenciasImpuesto()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServiciosAgenciasImpuesto(int id_imag, int id_cfag, int id_impu, bool Activo)
        {
            this.id_imag = id_imag;
            this.id_cfag = id_cfag;
            this.id_impu = id_impu;
            this.Activo = Activo;
        }

        /// <summary>
        /// id_imag
        /// </summary>
        public int id_imag
        {
            get { return _id_imag; }
            set { _id_imag = value; }
        }

        /// <summary>
        /// id_cfag
        /// </summary>
        public int id_cfag
        {
            get { return _id_cfag; }
            set { _id_cfag = value; }
        }

        /// <summary>
        /// id_impu
        /// </summary>
        public int id_impu
        {
            get { return _id_impu; }
            set { _id_impu = value; }
        }

        /// <summary>
        /// Activo
        /// </summary>
        public bool Activo
        {
            get { return _Activo; }
            set { _Activo = value; }
        }
    }
}
