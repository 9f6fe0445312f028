/*
 * Holds a dated amount tied to id_room and keyed by id_roga, with an eliminado flag. It has the
 * same shape as ReservaPlazo, with id_roga and id_room in place of id_rega and id_rese, and
 * nothing is checked or derived.
 */
using System;

namespace Seven.Front.Objects
{
    public class RoomingPlazo
    {
        #region RoomingPlazo
        private int _id_roga;
        public int id_roga
        {
            get { return _id_roga; }
            set { this._id_roga = value; }
        }	//	int Unchecked	0, (1,1)
        private int _id_room;
        public int id_room
        {
            get { return _id_room; }
            set { this._id_room = value; }
        }	//	int Unchecked
        private DateTime _fecha_plazo;
        public DateTime fecha_plazo
        {
            get { return _fecha_plazo; }
            set { this._fecha_plazo = value; }
        }	//	datetime Checked

        /// <summary>
        /// importe is a float, so an amount such as 1234567.89 is stored as 1234567.875, and
        /// summing many of them adds float rounding.
        /// </summary>
        private float _importe;
        public float importe
        {
            get { return _importe; }
            set { this._importe = value; }
        }	//	float Unchecked	(1.15)
        private bool _eliminado;
        public bool eliminado
        {
            get { return _eliminado; }
            set { this._eliminado = value; }
        }	//	bit Unchecked

        //Constructor por defecto de la clase RoomingPlazo
        public RoomingPlazo() { }

        //Constructor de la clase RoomingPlazo
        public RoomingPlazo(int id_roga, int id_room, DateTime fecha_plazo, float importe, bool eliminado)
        {
            // The empty constructor leaves fecha_plazo at DateTime.MinValue and importe at 0.
            this.id_roga = id_roga;
            this.id_room = id_room;
            this.fecha_plazo = fecha_plazo;
            this.importe = importe;
            this.eliminado = eliminado;
        }
        #endregion
    }
}
