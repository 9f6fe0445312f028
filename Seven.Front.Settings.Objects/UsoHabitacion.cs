/*
 * Holds seven plain values (three shorts, an int, two strings and a bool) behind get/set
 * properties with no validation. The empty constructor leaves numbers at 0, strings null and the
 * flag false; the seven-argument constructor assigns each through its property.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class UsoHabitacion
    /// </summary>
    public class UsoHabitacion
    {
        /// <summary>
        /// Unlike most identifiers in this namespace, id_uhab is a short rather than an int, so
        /// passing an int requires a cast, and (short)33000 wraps to -32536 in an unchecked
        /// context.
        /// </summary>
        private short _id_uhab;
        /// <summary>
        /// id_thab shares its name and int type with TipoHabitacion.id_thab, yet nothing here
        /// checks that such an instance exists.
        /// </summary>
        private int _id_thab;
        private string _uso_hab;
        private string _desc_uso_hab;
        /// <summary>
        /// Neither limit is compared with the like-named limits on TipoHabitacion; a value larger
        /// than that one is stored as given.
        /// </summary>
        private short _max_adultos;
        private short _max_ninos;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public UsoHabitacion()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public UsoHabitacion(short id_uhab, int id_thab, string uso_hab, string desc_uso_hab, short max_adultos, short max_ninos, bool eliminado)
        {
            this.id_uhab = id_uhab;
            this.id_thab = id_thab;
            this.uso_hab = uso_hab;
            this.desc_uso_hab = desc_uso_hab;
            this.max_adultos = max_adultos;
            this.max_ninos = max_ninos;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_uhab
        /// </summary>
        public short id_uhab
        {
            get { return _id_uhab; }
            set { _id_uhab = value; }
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
        /// uso_hab
        /// </summary>
        public string uso_hab
        {
            get { return _uso_hab; }
            set { _uso_hab = value; }
        }

        /// <summary>
        /// desc_uso_hab
        /// </summary>
        public string desc_uso_hab
        {
            get { return _desc_uso_hab; }
            set { _desc_uso_hab = value; }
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
    }
}
