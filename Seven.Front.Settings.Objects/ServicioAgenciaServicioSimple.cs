/*
 * Holds four values (two ints, a short and a bool) behind plain get/set properties with no checks;
 * the empty constructor leaves them at 0 and false, and the other constructor sets all four
 * through the properties.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class ServicioAgenciaServicioSimple
    /// </summary>
    public class ServicioAgenciaServicioSimple
    {
        private int _id_csim;
        private int _id_cfag;
        /// <summary>
        /// A short ranges from -32768 to 32767; an int such as 40000 needs a cast, and an unchecked
        /// cast stores -25536.
        /// </summary>
        private short _orden;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServicioAgenciaServicioSimple()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServicioAgenciaServicioSimple(int id_csim, int id_cfag, short orden, bool eliminado)
        {
            // Going through the properties means any logic later put in a setter also runs at
            // construction.
            this.id_csim = id_csim;
            this.id_cfag = id_cfag;
            this.orden = orden;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_csim
        /// </summary>
        public int id_csim
        {
            get { return _id_csim; }
            set { _id_csim = value; }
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
        /// orden
        /// </summary>
        public short orden
        {
            get { return _orden; }
            set { _orden = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
