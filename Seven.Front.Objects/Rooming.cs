/*
 * Holds one rooming row as plain data: ids, a reference, a number, a date and two flags, plus four
 * descriptive strings. There are two constructors, one without and one with the descriptive
 * strings, and no member validates or derives anything.
 */
using System;

namespace Seven.Front.Objects
{
    /// <summary>
    /// No member reads another. A Rooming built with the empty constructor has every int and short
    /// at 0, every string null, fecha_rooming at DateTime.MinValue and both bools false.
    /// </summary>
    public class Rooming
    {
        #region Rooming
        //id_room	int	Unchecked	0, (1,1)
        private int _id_room;
        public int id_room
        {
            get { return _id_room; }
            set { _id_room = value; }
        }

        //id_dega	int	Unchecked
        private int _id_dega;
        public int id_dega
        {
            get { return _id_dega; }
            set { _id_dega = value; }
        }

        //id_grup	int	Unchecked
        private int _id_grup;
        public int id_grup
        {
            get { return _id_grup; }
            set { _id_grup = value; }
        }

        //id_cont	int	Unchecked
        private int _id_cont;
        public int id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        //id_origen	smallint	Unchecked
        private short _id_origen;
        /// <summary>
        /// A short, unlike the int vFil_id_origen of ReservaFiltro; assigning an int to it needs an
        /// explicit cast, and values outside -32768 to 32767 do not fit.
        /// </summary>
        public short id_origen
        {
            get { return _id_origen; }
            set { _id_origen = value; }
        }

        //referencia	char	Checked
        private string _referencia;
        /// <summary>
        /// Stored exactly as given with no trimming, so a padded value passed in keeps its trailing
        /// spaces.
        /// </summary>
        public string referencia
        {
            get { return _referencia; }
            set { _referencia = value; }
        }

        //nro_rooming	int	Unchecked
        private int _nro_rooming;
        /// <summary>
        /// nro_rooming is kept apart from id_room; both are ints, and nothing here keeps them equal
        /// or distinct.
        /// </summary>
        public int nro_rooming
        {
            get { return _nro_rooming; }
            set { _nro_rooming = value; }
        }

        //fecha_rooming	datetime	Checked
        private DateTime _fecha_rooming;
        /// <summary>
        /// When left unset it is DateTime.MinValue, and no check ties it to any other date.
        /// </summary>
        public DateTime fecha_rooming
        {
            get { return _fecha_rooming; }
            set { _fecha_rooming = value; }
        }

        //id_venta	int	Unchecked
        private int _id_venta;
        public int id_venta
        {
            get { return _id_venta; }
            set { _id_venta = value; }
        }

        //id_oper	int	Unchecked
        private int _id_oper;
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

        //Id_Cardex2	int	Unchecked
        private int _Id_Cardex2;
        public int Id_Cardex2
        {
            get { return _Id_Cardex2; }
            set { this._Id_Cardex2 = value; }
        }

        //KActivo	bit	Unchecked
        private bool _KActivo;
        /// <summary>
        /// KActivo and eliminado are separate flags, and nothing here stops both from being true at
        /// once.
        /// </summary>
        public bool KActivo
        {
            get { return _KActivo; }
            set { _KActivo = value; }
        }

        //eliminado	bit	Unchecked
        private bool _eliminado;
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

        //operador	varchar(50)	Checked
        private string _operador;
        public string operador
        {
            get { return _operador; }
            set { _operador = value; }
        }
        
        //desc_grup	varchar(30)	Checked
        private string _desc_grup;
        public string desc_grup
        {
            get { return _desc_grup; }
            set { _desc_grup = value; }
        }
        
        ///desc_origen	varchar(30)	Checked
        private string _desc_origen;
        public string desc_origen
        {
            get { return _desc_origen; }
            set { _desc_origen = value; }
        }

        //Perfil	char(10)	Checked
        private string _Perfil;
        /// <summary>
        /// Perfil stays null unless the longer constructor or the setter supplies it.
        /// </summary>
        public string Perfil
        {
            get { return _Perfil; }
            set { this._Perfil = value; }
        }
        //Constructor por defecto de la clase Rooming
        public Rooming() { }

        //Constructor de la clase Rooming
        public Rooming(int id_room, int id_dega, int id_grup, int id_cont, short id_origen, string referencia, int nro_rooming,
                        DateTime fecha_rooming, int id_venta, int id_oper, int Id_Cardex2, bool KActivo, bool eliminado)
        {
            // Fills the thirteen core values only. operador, desc_grup, desc_origen and Perfil
            // stay null, so code that reads them from an object built here gets null rather than
            // text.
            this.id_room = id_room;
            this.id_dega = id_dega;
            this.id_grup = id_grup;
            this.id_cont = id_cont;
            this.id_origen = id_origen;
            this.referencia = referencia;
            this.nro_rooming = nro_rooming;
            this.fecha_rooming = fecha_rooming;
            this.id_venta = id_venta;
            this.id_oper = id_oper;
            this.Id_Cardex2 = Id_Cardex2;
            this.KActivo = KActivo;
            this.eliminado = eliminado;
        }
        /// <summary>
        /// Repeats the thirteen assignments above instead of calling the shorter constructor with
        /// this(...), so a change to one list has to be made in the other as well; it then adds the
        /// four strings.
        /// </summary>
        public Rooming(int id_room, int id_dega, int id_grup, int id_cont, short id_origen, string referencia, int nro_rooming,
                        DateTime fecha_rooming, int id_venta, int id_oper, int Id_Cardex2, bool KActivo, bool eliminado,
                        string operador, string desc_grup, string desc_origen, string Perfil)
        {
            this.id_room = id_room;
            this.id_dega = id_dega;
            this.id_grup = id_grup;
            this.id_cont = id_cont;
            this.id_origen = id_origen;
            this.referencia = referencia;
            this.nro_rooming = nro_rooming;
            this.fecha_rooming = fecha_rooming;
            this.id_venta = id_venta;
            this.id_oper = id_oper;
            this.Id_Cardex2 = Id_Cardex2;
            this.KActivo = KActivo;
            this.eliminado = eliminado;
            //--
            this.operador = operador;
            this.desc_grup = desc_grup;
            this.desc_origen = desc_origen;
            this.Perfil = Perfil;
        }
        #endregion
    }
}
