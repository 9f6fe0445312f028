/*
 * Declares two holders with the same shape: PlantillaPrecioDirecto keeps id_ponh, id_plnt and
 * id_uhab, and ContratoPrecioDirecto keeps id_conh, id_cont and id_uhab. Both store values as
 * given, with plain get and set properties and no checks, and both can be built empty or from all
 * three values.
 */
namespace Seven.Front.Settings.Objects
{
    public class PlantillaPrecioDirecto
    {
        private int _id_ponh;
        private int _id_plnt;
        /// <summary>
        /// id_uhab is a short here, so an int must be cast before assignment, and values above
        /// 32767 do not fit.
        /// </summary>
        private short _id_uhab;

        public PlantillaPrecioDirecto() { }
        public PlantillaPrecioDirecto(int id_ponh, int id_plnt, short id_uhab)
        {
            this.id_ponh = id_ponh;
            this.id_plnt = id_plnt;
            this.id_uhab = id_uhab;
        }

        public int id_ponh
        {
            get { return _id_ponh; }
            set { _id_ponh = value; }
        }

        public int id_plnt
        {
            get { return _id_plnt; }
            set { _id_plnt = value; }
        }

        public short id_uhab
        {
            get { return _id_uhab; }
            set { _id_uhab = value; }
        }
    }

    public class ContratoPrecioDirecto
    {
        private int _id_conh;
        private int _id_cont;
        /// <summary>
        /// Has the same short type as PlantillaPrecioDirecto.id_uhab, so the value copies between
        /// the two classes without a cast.
        /// </summary>
        private short _id_uhab;

        public ContratoPrecioDirecto() { }
        public ContratoPrecioDirecto(int id_conh, int id_cont, short id_uhab)
        {
            this.id_conh = id_conh;
            this.id_cont = id_cont;
            this.id_uhab = id_uhab;
        }

        public int id_conh
        {
            get { return _id_conh; }
            set { _id_conh = value; }
        }

        public int id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        public short id_uhab
        {
            get { return _id_uhab; }
            set { _id_uhab = value; }
        }
    }
}
