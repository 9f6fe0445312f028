/*
 * Holds one detail row: id_rool as its own key, an id_room with the same name and type as
 * Rooming.id_room, two dates, room and rate ids, a price, a state, two flight ids, two texts, an
 * id_face and an eliminado flag. The class only stores what it is given; both constructors set
 * fields, and nothing compares dates or checks ids.
 */
using System;

namespace Seven.Front.Objects
{
    public class RoomingDetalle
    {
        #region RoomingDetalle
        //id_rool	int	Unchecked	0, (1,1)
        private int _id_rool;
        public int id_rool
        {
            get { return _id_rool; }
            set { this._id_rool = value; }
        }

        //id_room	int	Unchecked
        private int _id_room;
        public int id_room
        {
            get { return _id_room; }
            set { this._id_room = value; }
        }

        //fecha_ent	datetime	Checked
        private DateTime _fecha_ent;
        public DateTime fecha_ent
        {
            get { return _fecha_ent; }
            set { this._fecha_ent = value; }
        }

        //fecha_sal	datetime	Checked
        private DateTime _fecha_sal;
        /// <summary>
        /// A fecha_sal earlier than fecha_ent is stored as given, and no length of stay is derived
        /// from the two dates.
        /// </summary>
        public DateTime fecha_sal
        {
            get { return _fecha_sal; }
            set { this._fecha_sal = value; }
        }

        //id_uhab	smallint	Unchecked
        private short _id_uhab;
        /// <summary>
        /// id_uhab and id_ralo are shorts here, although ReservaFiltro keeps vFil_id_uhab and
        /// vFil_id_ralo as ints, so an int filter value above 32767 can never equal one of these.
        /// </summary>
        public short id_uhab
        {
            get { return _id_uhab; }
            set { this._id_uhab = value; }
        }

        //id_ralo	smallint	Unchecked
        private short _id_ralo;
        public short id_ralo
        {
            get { return _id_ralo; }
            set { this._id_ralo = value; }
        }

        //id_habi	int	Unchecked
        private int _id_habi;
        public int id_habi
        {
            get { return _id_habi; }
            set { this._id_habi = value; }
        }

        //precio	float	Unchecked
        private double _precio;
        /// <summary>
        /// precio is a double here, while the RoomingCargo classes use float. A float assigns to it
        /// without a cast, but 0.1f widened becomes about 0.100000001490116, not 0.1.
        /// </summary>
        public double precio
        {
            get { return _precio; }
            set { this._precio = value; }
        }

        //id_estado	smallint	Unchecked
        private short _id_estado;
        /// <summary>
        /// id_estado is a short stored as given; nothing here limits it to a known set of states.
        /// </summary>
        public short id_estado
        {
            get { return _id_estado; }
            set { this._id_estado = value; }
        }

        //id_vuelsal	smallint	Unchecked
        private short _id_vuelsal;
        public short id_vuelsal
        {
            get { return _id_vuelsal; }
            set { this._id_vuelsal = value; }
        }

        //observaciones	char	Checked
        private string _observaciones;
        public string observaciones
        {
            get { return _observaciones; }
            set { this._observaciones = value; }
        }

        //referencia	char	Checked
        private string _referencia;
        public string referencia
        {
            get { return _referencia; }
            set { this._referencia = value; }
        }

        //id_vuelent	smallint	Unchecked
        private short _id_vuelent;
        public short id_vuelent
        {
            get { return _id_vuelent; }
            set { this._id_vuelent = value; }
        }

        //id_face	int	Unchecked
        private int _id_face;
        public int id_face
        {
            get { return _id_face; }
            set { this._id_face = value; }
        }

        //eliminado	int	Unchecked
        private bool _eliminado;
        /// <summary>
        /// A bool, so it holds only true or false, and with the empty constructor it starts false.
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { this._eliminado = value; }
        }

        //Constructor por defecto de la clase RoomingDetalle
        public RoomingDetalle() { }

        //Constructor de la clase RoomingDetalle
        public RoomingDetalle(int id_rool, int id_room, DateTime fecha_ent, DateTime fecha_sal, short id_uhab, short id_ralo, int id_habi, double precio, short id_estado, short id_vuelsal, string observaciones, string referencia, short id_vuelent, int id_face, bool eliminado)
        {
            // Copies the fifteen arguments unchanged. id_vuelsal comes before id_vuelent in the
            // parameter list and both are short, so a call that swaps them still compiles.
            this.id_rool = id_rool;
            this.id_room = id_room;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.id_uhab = id_uhab;
            this.id_ralo = id_ralo;
            this.id_habi = id_habi;
            this.precio = precio;
            this.id_estado = id_estado;
            this.id_vuelsal = id_vuelsal;
            this.observaciones = observaciones;
            this.referencia = referencia;
            this.id_vuelent = id_vuelent;
            this.id_face = id_face;
            this.eliminado = eliminado;
        }
        #endregion
    }
}
