/*
 * Groups eight values: the ints id_oper, id_datos, abon_id_con0 and desc_modo, the flags desc_auto
 * and debug, the string desc_habi and the float desc_valor. The object only stores them, and every
 * getter returns exactly what the constructor or setter wrote.
 */
namespace Seven.Front.Objects
{
    public class Cierre
    {
        private int _id_oper;
        private int _id_datos;
        private bool _desc_auto;
        private string _desc_habi;
        private int _abon_id_con0;
        private int _desc_modo;
        private float _desc_valor;
        private bool _debug;
     
        /// <summary>
        /// Leaves the four ints at 0, both flags false, desc_habi null and desc_valor 0.
        /// </summary>
        public Cierre()
        {
        }

        /// <summary>
        /// Takes all eight values in field order. The two bools and the four ints each sit among
        /// neighbours of other types, so a misplaced argument of the wrong type fails to compile.
        /// </summary>
        public Cierre(int id_oper, int id_datos, bool desc_auto, string desc_habi, int abon_id_con0, int desc_modo, float desc_valor, bool debug)
        {
            this.id_oper = id_oper;
            this.id_datos = id_datos;
            this.desc_auto = desc_auto;
            this.desc_habi = desc_habi;
            this.abon_id_con0 = abon_id_con0;
            this.desc_modo = desc_modo;
            this.desc_valor = desc_valor;
            this.debug = debug;
        }

        public int id_oper
        {
            set { _id_oper = value; }
            get { return _id_oper; }
        }

        public int id_datos
        {
            set { _id_datos = value; }
            get { return _id_datos; }
        }

        public bool desc_auto
        {
            set { _desc_auto = value; }
            get { return _desc_auto; }
        }

        public string desc_habi
        {
            set { _desc_habi = value; }
            get { return _desc_habi; }
        }

        public int abon_id_con0
        {
            set { _abon_id_con0 = value; }
            get { return _abon_id_con0; }
        }

        /// <summary>
        /// desc_modo is a bare int with no range enforced, so any value, including negatives, is
        /// kept as given.
        /// </summary>
        public int desc_modo
        {
            set { _desc_modo = value; }
            get { return _desc_modo; }
        }

        /// <summary>
        /// Held as a float, which keeps about seven significant digits. For example, 0.1f widens to
        /// 0.100000001490116 when read into a double, and a caller passing a double must cast it.
        /// </summary>
        public float desc_valor
        {
            set { _desc_valor = value; }
            get { return _desc_valor; }
        }

        public bool debug
        {
            set { _debug = value; }
            get { return _debug; }
        }

    }
}
