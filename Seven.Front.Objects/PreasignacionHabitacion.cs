/*
 * Holds two integer identifiers, an entry date, an exit date, a name and a flag as mutable
 * properties. It is filled either empty through the setters or through a six-argument constructor
 * that writes through them.
 */
using System;


namespace Seven.Front.Objects
{
    public class PreasignacionHabitacion
    {
        #region Privates
        private int _id_sepa;
        private int _id_habi;
        private DateTime _fecha_ent;
        private DateTime _fecha_sal;
        private string _nombre;
        private bool _eliminado;
        #endregion


        public PreasignacionHabitacion()
        {
        }

        /// <summary>
        /// id_sepa and id_habi are both ints, and fecha_ent and fecha_sal are both DateTime values,
        /// so swapping either pair compiles. The class keeps no order between the two dates.
        /// </summary>
        public PreasignacionHabitacion(
              int id_sepa
            , int id_habi
            , DateTime fecha_ent
            , DateTime fecha_sal
            , string nombre
            , bool eliminado
            )
        {
            this.id_sepa = id_sepa;
            this.id_habi = id_habi;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.nombre = nombre;
            this.eliminado = eliminado;
        }

        public int id_sepa
        {
            get { return _id_sepa; }
            set { _id_sepa = value; }
        }
        public int id_habi
        {
            get { return _id_habi; }
            set { _id_habi = value; }
        }
        public DateTime fecha_ent
        {
            get { return _fecha_ent; }
            set { _fecha_ent = value; }
        }
        public DateTime fecha_sal
        {
            get { return _fecha_sal; }
            set { _fecha_sal = value; }
        }
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        /// <summary>
        /// Stored as given; setting it changes no other property.
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
