/*
 * Holds eight plain values (two ints, two strings, three shorts and a bool) behind get/set
 * properties that store what they receive unchanged. The empty constructor leaves numbers at 0,
 * strings null and the flag false; the eight-argument constructor assigns each through its
 * property. No rule links the fields, so for example max_adultos and max_ninos may both be 0 or
 * negative.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class TipoHabitacion
    /// </summary>
    public class TipoHabitacion
    {
        private int _id_thab;
        private int _id_con0;
        private string _tipo_hab;
        private string _desc_t_hab;
        /// <summary>
        /// A short, so the range is -32768 to 32767; nothing here keeps it non-negative, and
        /// assigning a sum such as a + b of two shorts needs a cast because short arithmetic yields
        /// int.
        /// </summary>
        private short _max_adultos;
        private short _max_ninos;
        private bool _eliminado;
        /// <summary>
        /// orden_visual is also a short and is not checked for duplicates; two instances can share
        /// the same value, and the order between them is left to whatever sort the caller uses.
        /// </summary>
        private short _orden_visual;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoHabitacion()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoHabitacion(int id_thab, int id_con0, string tipo_hab, string desc_t_hab, short max_adultos, short max_ninos, bool eliminado, short orden_visual)
        {
            this.id_thab = id_thab;
            this.id_con0 = id_con0;
            this.tipo_hab = tipo_hab;
            this.desc_t_hab = desc_t_hab;
            this.max_adultos = max_adultos;
            this.max_ninos = max_ninos;
            this.eliminado = eliminado;
            this.orden_visual = orden_visual;
        }

        /// <summary>
        /// id_thab
        /// </summary>
        public int id_thab
        {
            get { return _id_thab; }
            set { _id_thab = value; }
        }

        /// <summary>
        /// id_con0
        /// </summary>
        public int id_con0
        {
            get { return _id_con0; }
            set { _id_con0 = value; }
        }

        /// <summary>
        /// tipo_hab
        /// </summary>
        public string tipo_hab
        {
            get { return _tipo_hab; }
            set { _tipo_hab = value; }
        }

        /// <summary>
        /// desc_t_hab
        /// </summary>
        public string desc_t_hab
        {
            get { return _desc_t_hab; }
            set { _desc_t_hab = value; }
        }

        /// <summary>
        /// max_adultos
        /// </summary>
        public short max_adultos
        {
            get { return _max_adultos; }
            set { _max_adultos = value; }
        }

        /// <summary>
        /// max_ninos
        /// </summary>
        public short max_ninos
        {
            get { return _max_ninos; }
            set { _max_ninos = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

        /// <summary>
        /// orden_visual
        /// </summary>
        public short orden_visual
        {
            get { return _orden_visual; }
            set { _orden_visual = value; }
        }
    }
}
