/*
 * Holds one date-and-amount row keyed by id_rega and tied to id_rese, with an eliminado flag. Both
 * constructors only set fields, and nothing checks or derives any value.
 */
using System;

namespace Seven.Front.Objects
{
    public class ReservaPlazo
    {
        #region ReservaPlazo
        private int _id_rega;
        public int id_rega
        {
            get { return _id_rega; }
            set { this._id_rega = value; }
        }	//	int Unchecked	0, (1,1)
        private int _id_rese;
        public int id_rese
        {
            get { return _id_rese; }
            set { this._id_rese = value; }
        }	//	int Unchecked
        private DateTime _fecha_plazo;
        public DateTime fecha_plazo
        {
            get { return _fecha_plazo; }
            set { this._fecha_plazo = value; }
        }	//	datetime Checked
        /// <summary>
        /// importe is a float with about seven significant digits: 1234567.89 is stored as
        /// 1234567.875, so large amounts lose their cents.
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

        //Constructor por defecto de la clase ReservaPlazo
        public ReservaPlazo() { }

        //Constructor de la clase ReservaPlazo
        public ReservaPlazo(int id_rega, int id_rese, DateTime fecha_plazo, float importe, bool eliminado)
        {
            // Copies its five arguments unchanged; the empty constructor leaves fecha_plazo at
            // DateTime.MinValue, importe at 0 and eliminado false.
            this.id_rega = id_rega;
            this.id_rese = id_rese;
            this.fecha_plazo = fecha_plazo;
            this.importe = importe;
            this.eliminado = eliminado;
        }
        #endregion
    }
}
