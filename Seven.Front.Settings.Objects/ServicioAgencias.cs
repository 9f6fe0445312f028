/*
 * Data holder with eleven fields mixing ints, shorts, strings, bools and a DateTime, where each
 * property stores and returns its field with no validation. The eleven-argument constructor
 * assigns everything through the properties. Adjacent parameters of the same type, such as
 * cod_cfag, desc_cfag and tipo_cfag, or id_uhab and id_ralo, can be passed in the wrong order
 * without any compiler error.
 */
namespace Seven.Front.Settings.Objects
{
    public class ServicioAgencias
    {

        private int _id_cfag;
        private string _cod_cfag;
        private string _desc_cfag;
        private string _tipo_cfag;
        /// <summary>
        /// id_uhab and id_ralo are short, so they hold at most 32767. An int key such as
        /// RegimenAlojamiento.id_ralo must be cast to fit, and in an unchecked context 40000 would
        /// wrap to -25536.
        /// </summary>
        private short _id_uhab;
        private short _id_ralo;
        /// <summary>
        /// cantidad is a bool, so it can record only true or false.
        /// </summary>
        private bool _cantidad;
        private int _id_con1;
        /// <summary>
        /// fecha_fija is a non-nullable DateTime, so there is no null to mark an unset value. After
        /// the empty constructor it holds default(DateTime), which equals DateTime.MinValue.
        /// </summary>
        private System.DateTime _fecha_fija;
        private int _id_csim;
        private bool _eliminado;

        public ServicioAgencias()
        { }
        
        public ServicioAgencias( int id_cfag, string cod_cfag, string desc_cfag, string tipo_cfag, short id_uhab, short id_ralo, bool cantidad, int id_con1, System.DateTime fecha_fija, int id_csim, bool eliminado)
        {
             this.id_cfag=id_cfag;
             this.cod_cfag=cod_cfag;
             this.desc_cfag=desc_cfag;
             this.tipo_cfag=tipo_cfag;
             this.id_uhab=id_uhab;
             this.id_ralo=id_ralo;
             this.cantidad=cantidad;
             this.id_con1=id_con1;
             this.fecha_fija=fecha_fija;
             this.id_csim=id_csim;
             this.eliminado=eliminado;
        }

        public int id_cfag 
        {
            get { return _id_cfag; }
            set { _id_cfag = value; } 
        }

        public string cod_cfag 
        {
            get { return _cod_cfag; }
            set { _cod_cfag = value; } 
        }

        public string desc_cfag 
        {
            get { return _desc_cfag; }
            set { _desc_cfag = value; } 
        }

        public string tipo_cfag 
        {
            get { return _tipo_cfag; }
            set { _tipo_cfag = value; } 
        }

        public short id_uhab 
        {
            get { return _id_uhab; }
            set { _id_uhab = value; } 
        }

        public short id_ralo 
        {
            get { return _id_ralo; }
            set { _id_ralo = value; } 
        }

        public bool cantidad 
        {
            get { return _cantidad; }
            set { _cantidad = value; } 
        }

        public int id_con1 
        {
            get { return _id_con1; }
            set { _id_con1 = value; } 
        }

        public System.DateTime fecha_fija 
        {
            get { return _fecha_fija; }
            set { _fecha_fija = value; } 
        }

        public int id_csim 
        {
            get { return _id_csim; }
            set { _id_csim = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
