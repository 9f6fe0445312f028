/*
 * Holds one row with a period from fecha_desde to fecha_hasta, a quantity, a price and an Id_Ralo,
 * tied to id_rool and id_con0 and keyed by id_rlau. Apart from id_rlau and id_con0 taking the
 * place of id_rlag and id_cfag, its fields and constructor match RoomingCargoAgencia field for
 * field.
 */
using System;

namespace Seven.Front.Objects
{
    public class RoomingCargoDirecto
    {
        #region RoomingCargoDirecto
        //id_rlau	int	Unchecked	0, (1,1)
        private int _id_rlau;
        public int id_rlau
        {
            get { return _id_rlau; }
            set { this._id_rlau = value; }
        }

        //id_rool	int	Unchecked
        private int _id_rool;
        public int id_rool
        {
            get { return _id_rool; }
            set { this._id_rool = value; }
        }

        //id_con0	int	Unchecked
        private int _id_con0;
        /// <summary>
        /// id_con0 ends in the digit zero, not the letter o, so writing id_cono will not compile.
        /// </summary>
        public int id_con0
        {
            get { return _id_con0; }
            set { this._id_con0 = value; }
        }
        
        //fecha_desde	datetime	Checked
        private DateTime _fecha_desde;
        public DateTime fecha_desde
        {
            get { return _fecha_desde; }
            set { this._fecha_desde = value; }
        }

        //fecha_hasta	datetime	Checked
        private DateTime _fecha_hasta;
        public DateTime fecha_hasta
        {
            get { return _fecha_hasta; }
            set { this._fecha_hasta = value; }
        }

        //cantidad	smallint	Unchecked	0, (1,1)
        private short _cantidad;
        /// <summary>
        /// cantidad is a short, so values above 32767 do not fit, and an int total must be cast
        /// down before it is assigned.
        /// </summary>
        public short cantidad
        {
            get { return _cantidad; }
            set { this._cantidad = value; }
        }

        //precio	float	Unchecked
        private float _precio;
        /// <summary>
        /// precio is a float with about seven significant digits; a price of 16777217 is stored as
        /// 16777216.
        /// </summary>
        public float precio
        {
            get { return _precio; }
            set { this._precio = value; }
        }

        //Id_Ralo	int	Unchecked
        private int _Id_Ralo;
        public int Id_Ralo
        {
            get { return _Id_Ralo; }
            set { this._Id_Ralo = value; }
        }

        //eliminado	bit	Unchecked
        private bool _eliminado;
        public bool eliminado
        {
            get { return _eliminado; }
            set { this._eliminado = value; }
        }

        //Constructor por defecto de la clase RoomingCargoDirecto
        public RoomingCargoDirecto() { }

        //Constructor de la clase RoomingCargoDirecto
        public RoomingCargoDirecto(int id_rlau, int id_rool, int id_con0, DateTime fecha_desde, DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado)
        {
            // Copies all nine arguments unchanged; with the empty constructor the two dates stay
            // DateTime.MinValue and cantidad stays 0.
            this.id_rlau = id_rlau;
            this.id_rool = id_rool;
            this.id_con0 = id_con0;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.cantidad = cantidad;
            this.precio = precio;
            this.Id_Ralo = Id_Ralo;
            this.eliminado = eliminado;
        }
        #endregion
    }
}
