/*
 * Stores two Int32 identifiers, id_cont and id_impu, and a Boolean incluido, set through the
 * three-argument constructor or one property at a time; the properties only pass values to and
 * from their fields.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class ContratoImpuesto
    {
        private Int32 _id_cont;
        private Int32 _id_impu;
        private Boolean _incluido;

        /// <summary>
        /// Leaves both ids at 0 and incluido false.
        /// </summary>
        public ContratoImpuesto() { }
        public ContratoImpuesto(Int32 id_cont, Int32 id_impu, Boolean incluido)
        {
            this.id_cont = id_cont;
            this.id_impu = id_impu;
            this.incluido = incluido;
        }

        public Int32 id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        public Int32 id_impu
        {
            get { return _id_impu; }
            set { _id_impu = value; }
        }

        public Boolean incluido
        {
            get { return _incluido; }
            set { _incluido = value; }
        }
    }
}
