/*
 * Holds one row with a period from fecha_desde to fecha_hasta, a quantity, a price and an Id_Ralo,
 * tied to id_rool and id_cfag and keyed by id_rlag. Its fields and constructor follow the same
 * shape as RoomingCargoDirecto, with only the two id names differing.
 */
using System;

namespace Seven.Front.Objects
{
    public class RoomingCargoAgencia
    {
        #region RoomingCargoAgencia
        //id_rlag	int
        private int _id_rlag; 
        public int id_rlag
        {
            get { return _id_rlag; }
            set { this._id_rlag = value; }
        }

        /// <summary>
        /// Same name and int type as RoomingDetalle.id_rool, so values can be compared without
        /// conversion.
        /// </summary>
        private int _id_rool;
        public int id_rool
        {
            get { return _id_rool; }
            set { this._id_rool = value; }
        }

        private int _id_cfag;
        public int id_cfag
        {
            get { return _id_cfag; }
            set { this._id_cfag = value; }
        }

        /// <summary>
        /// No check keeps fecha_desde on or before fecha_hasta; both dates are stored as given.
        /// </summary>
        private DateTime _fecha_desde;
        public DateTime fecha_desde
        {
            get { return _fecha_desde; }
            set { this._fecha_desde = value; }
        }

        private DateTime _fecha_hasta;
        public DateTime fecha_hasta
        {
            get { return _fecha_hasta; }
            set { this._fecha_hasta = value; }
        }

        private short _cantidad;
        public short cantidad
        {
            get { return _cantidad; }
            set { this._cantidad = value; }
        }

        /// <summary>
        /// Multiplying the short cantidad by the float precio gives a float: 3 * 45.5f is 136.5f.
        /// </summary>
        private float _precio;
        public float precio
        {
            get { return _precio; }
            set { this._precio = value; }
        }

        /// <summary>
        /// An int here, while RoomingDetalle.id_ralo is a short, so copying this value there needs
        /// a cast.
        /// </summary>
        private int _Id_Ralo;
        public int Id_Ralo
        {
            get { return _Id_Ralo; }
            set { this._Id_Ralo = value; }
        }

        private bool _eliminado;
        public bool eliminado
        {
            get { return _eliminado; }
            set { this._eliminado = value; }
        }

        //Constructor por defecto de la clase RoomingCargoAgencia
        public RoomingCargoAgencia() { }

        //Constructor de la clase RoomingCargoAgencia
        public RoomingCargoAgencia(int id_rlag, int id_rool, int id_cfag, DateTime fecha_desde, DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado)
        {
            this.id_rlag = id_rlag;
            this.id_rool = id_rool;
            this.id_cfag = id_cfag;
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
