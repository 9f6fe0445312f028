/*
 * Holds five plain values (an int, a string, two bools and a float) behind get/set properties; the
 * empty constructor leaves them at 0, null, false, 0f and false, and the five-argument constructor
 * sets each through its property.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class ValorEstadisticoExterno
    /// </summary>
    public class ValorEstadisticoExterno
    {
        private int _id_noex;
        private string _desc_noex;
        /// <summary>
        /// tipo_fijo and valor_fijo are independent: setting one never changes or clears the other,
        /// so valor_fijo keeps its value whatever tipo_fijo holds.
        /// </summary>
        private bool _tipo_fijo;
        /// <summary>
        /// A float keeps about seven significant digits; 0.1f is stored as roughly 0.100000001, so
        /// exact equality tests against decimal literals can fail.
        /// </summary>
        private float _valor_fijo;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public ValorEstadisticoExterno()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ValorEstadisticoExterno(int id_noex, string desc_noex, bool tipo_fijo, float valor_fijo, bool eliminado)
        {
            this.id_noex = id_noex;
            this.desc_noex = desc_noex;
            this.tipo_fijo = tipo_fijo;
            this.valor_fijo = valor_fijo;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_noex
        /// </summary>
        public int id_noex
        {
            get { return _id_noex; }
            set { _id_noex = value; }
        }

        /// <summary>
        /// desc_noex
        /// </summary>
        public string desc_noex
        {
            get { return _desc_noex; }
            set { _desc_noex = value; }
        }

        /// <summary>
        /// tipo_fijo
        /// </summary>
        public bool tipo_fijo
        {
            get { return _tipo_fijo; }
            set { _tipo_fijo = value; }
        }

        /// <summary>
        /// valor_fijo
        /// </summary>
        public float valor_fijo
        {
            get { return _valor_fijo; }
            set { _valor_fijo = value; }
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
