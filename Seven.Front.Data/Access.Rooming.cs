/*
 * Reads and writes the front desk's data in SQL Server: profiles, rooming lists with their lines,
 * guests, direct and agency charges and payment terms, and the history reports of reservations,
 * lists, stays, guests, prepayments, folio moves and room changes. Search methods start from a
 * SqlCommand with no text and a WHERE string. Each active filter appends an AND clause and adds
 * its parameter, and the text is set last and run through FoliosBD.Consulta or ConsultaDS. Write
 * methods check permission, open their own connection and transaction, write the row and a log
 * sheet entry in it, and commit, rolling back on an exception or a negative result. PutRooming and
 * PutRoomingDetalle share RoomingGuardarLinea, which runs its room, overbooking and release checks
 * inside the caller's transaction before writing a line. The smaller child rows go through
 * RoomingGuardar.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Perfiles
        /// <summary>
        /// Profiles not deleted, by key: id_cardex and clave_cardex (the combo's id and text).
        /// </summary>
        public static DataTable GetCardexCombo(Identidad iden)
        {
            // Each method wraps its body in a try whose catch only rethrows, so an exception
            // reaches the caller with its stack unchanged. This combo lists guests and companies
            // together and returns es_empresa so the screen can tell them apart.
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT id_cardex, clave_cardex, nombre, es_empresa FROM HOTECARDEX WHERE eliminado = 0 ORDER BY clave_cardex");
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Companies only (es_empresa = 1), shown by their company name, nombre_empresa, rather
        /// than nombre. Deleted profiles are left out and rows come in key order, like the other
        /// combos.
        /// </summary>
        public static DataTable GetCardexEmpresasCombo(Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT id_cardex, clave_cardex, nombre_empresa FROM HOTECARDEX WHERE eliminado = 0 AND es_empresa = 1 ORDER BY clave_cardex");
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Guests only (es_empresa = 0), shown by nombre. It is the counterpart of the companies
        /// combo, with the same key order and the same rule for deleted profiles.
        /// </summary>
        public static DataTable GetCardexClientesCombo(Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT id_cardex, clave_cardex, nombre FROM HOTECARDEX WHERE eliminado = 0 AND es_empresa = 0 ORDER BY clave_cardex");
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Profiles with every column of HOTECARDEX (a missing date as 1900-01-01). Modo 0 lists guests and companies, 1 guests only,
        /// 2 companies only; elemento.id_cardex (or p2.id_cardex_fil) other than 0 picks one profile; each
        /// Fil_ flag of p2 adds its criterion (texts match anywhere, the key from its start; fecha_nac by
        /// Fil_fecha_nac_modo: 0 that day, 1 from, 2 until, 3 between; cumpleanos by day and month only).
        /// Eliminado = false leaves deleted profiles out.
        /// </summary>
        public static DataTable GetPerfiles(int p0, Perfil elemento, PerfilFiltro p2, bool Eliminado, Identidad iden)
        {
            try
            {
                // The command starts with no text. Each filter below adds its parameter to the
                // command while its clause grows in w, and the SELECT is set only at the end, so
                // every placeholder in the text has its parameter.
                SqlCommand cmd = new SqlCommand("");
                // WHERE 1 = 1 lets every filter start with AND, whichever of them are on. With
                // none on, every profile of the chosen kind comes back.
                string w = " WHERE 1 = 1";
                if (!Eliminado)
                    w += " AND eliminado = 0";
                // Modo 1 binds es_empresa to false (p0 == 2 is false) and Modo 2 binds it to true.
                // Any other Modo, including 0, adds no condition, so both kinds come back.
                if (p0 == 1 || p0 == 2)
                {
                    w += " AND es_empresa = @es_empresa";
                    cmd.Parameters.Add("@es_empresa", SqlDbType.Bit).Value = p0 == 2;
                }
                // This condition and the next use different parameter names, so both can be on at
                // once. A profile must then match both ids, and two different ids give no rows.
                if (elemento.id_cardex != 0)
                {
                    w += " AND id_cardex = @id_cardex";
                    cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                }
                if (p2.id_cardex_fil != 0)
                {
                    w += " AND id_cardex = @id_cardex_fil";
                    cmd.Parameters.Add("@id_cardex_fil", SqlDbType.Int).Value = p2.id_cardex_fil;
                }
                if (p2.Fil_nombre)
                {
                    w += " AND (nombre LIKE @nombre OR nombre_empresa LIKE @nombre)";
                    // The % on both sides matches the text anywhere. The size 102 is the 100
                    // characters of nombre and nombre_empresa written by PutPerfiles plus the two
                    // wildcards. One parameter serves both columns, so a company is also found by
                    // its company name.
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 102).Value = "%" + p2.vFil_nombre + "%";
                }
                if (p2.Fil_clave_cardex)
                {
                    w += " AND clave_cardex LIKE @clave_cardex";
                    // There is only a trailing % here, so the key must start with the text: '12'
                    // finds '125' but not '312'. The size 21 is the 20 of clave_cardex plus the
                    // one wildcard.
                    cmd.Parameters.Add("@clave_cardex", SqlDbType.VarChar, 21).Value = p2.vFil_clave_cardex + "%";
                }
                // RoomingTexto adds a match-anywhere LIKE for each flag that is on. It names the
                // parameter after the column, so these five columns don't clash with each other or
                // with the names above.
                RoomingTexto(ref w, cmd, p2.Fil_dni_cif, "dni_cif", p2.vFil_dni_cif);
                RoomingTexto(ref w, cmd, p2.Fil_provincia, "provincia", p2.vFil_provincia);
                RoomingTexto(ref w, cmd, p2.Fil_ciudad, "ciudad", p2.vFil_ciudad);
                RoomingTexto(ref w, cmd, p2.Fil_localidad, "localidad", p2.vFil_localidad);
                RoomingTexto(ref w, cmd, p2.Fil_zip_code, "zip_code", p2.vFil_zip_code);
                if (p2.Fil_id_naci)
                {
                    w += " AND id_naci = @id_naci";
                    cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = p2.vFil_id_naci;
                }
                // FiltroFecha returns the clause to append for fecha_nac and adds its parameters
                // under names built from fnac. The flag and the mode are passed to it, so whether
                // and how the date is filtered is decided there.
                w += FoliosBD.FiltroFecha(cmd, "fecha_nac", "fnac", p2.Fil_fecha_nac, p2.Fil_fecha_nac_modo, p2.vFil_fecha_nac, p2.vFil_fecha_nac2);
                if (p2.Fil_vip)
                {
                    w += " AND vip = @vip";
                    cmd.Parameters.Add("@vip", SqlDbType.Bit).Value = p2.vFil_vip;
                }
                if (p2.Fil_sexo)
                {
                    w += " AND sexo = @sexo";
                    cmd.Parameters.Add("@sexo", SqlDbType.Bit).Value = p2.vFil_sexo;
                }
                if (p2.Fil_cumpleanos)
                {
                    // Birthdays compare as month * 100 + day, so the year drops out. 5 March is
                    // 305 and 20 April is 420, and that range becomes a plain BETWEEN on the same
                    // number worked out from fecha_nac in SQL.
                    int c1 = p2.vFil_cumpleanos.Month * 100 + p2.vFil_cumpleanos.Day;
                    int c2 = p2.vFil_cumpleanos2.Month * 100 + p2.vFil_cumpleanos2.Day;
                    // A range over the new year (e.g. 20 Dec to 10 Jan) takes both ends of the year.
                    w += c1 <= c2 ? " AND (MONTH(fecha_nac) * 100 + DAY(fecha_nac)) BETWEEN @cump1 AND @cump2"
                                  : " AND ((MONTH(fecha_nac) * 100 + DAY(fecha_nac)) >= @cump1 OR (MONTH(fecha_nac) * 100 + DAY(fecha_nac)) <= @cump2)";
                    // With the wrapped form, 20 December to 10 January gives 1220 and 110, and a
                    // birth date matches when its number is at least 1220 or at most 110. A
                    // profile with no fecha_nac gives NULL in both forms and never matches.
                    cmd.Parameters.Add("@cump1", SqlDbType.Int).Value = c1;
                    cmd.Parameters.Add("@cump2", SqlDbType.Int).Value = c2;
                }
                // The text is built only now, after every filter has added its clause to w. The
                // ORDER BY on clave_cardex, then id_cardex, keeps the order stable when two
                // profiles share a key.
                cmd.CommandText = "SELECT id_cardex, es_empresa, id_mone, id_cuenta, id_dcto, clave_cardex, direccion, ISNULL(fecha_nac, CAST('1900-01-01' AS DATETIME)) AS fecha_nac, " +
                                  " precio_especial, empresa, dni_cif, vip, E_mail, localidad, ciudad, zip_code, provincia, observaciones, id_naci, id_idio, telefonos, fax, " +
                                  " referencia, siglas, nombre_empresa, objeto_social, nombre_gerente, nombre, lugar_nacimiento, profesion, tipo_doc, sexo, " +
                                  " ISNULL(venc_pas, CAST('1900-01-01' AS DATETIME)) AS venc_pas, tarj_cred, ISNULL(venc_tarj, CAST('1900-01-01' AS DATETIME)) AS venc_tarj, eliminado FROM HOTECARDEX" + w + " ORDER BY clave_cardex, id_cardex";
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The report of the profiles GetPerfiles selects, ordered by name, as the first table.
        /// </summary>
        public static DataSet RepPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                // The report reuses the same selection, so it and the on-screen list agree on
                // which profiles appear.
                DataTable t = GetPerfiles(Modo, elemento, elemento2, Eliminado, iden);
                DataView v = t.DefaultView;
                // Sorting on es_empresa first puts guests (false) before companies (true). nombre,
                // nombre_empresa and clave_cardex then order each group in turn.
                v.Sort = "es_empresa, nombre, nombre_empresa, clave_cardex";
                DataSet ds = new DataSet();
                // ToTable copies the rows in the view's sort order into a new table named
                // Perfiles, the DataSet's only table.
                ds.Tables.Add(v.ToTable("Perfiles"));
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates (id_cardex 0), edits or marks deleted a profile under permission 104002. Returns
        /// the profile's id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutPerfiles(Perfil elemento, Identidad iden)
        {
            try
            {
                // VerficarPermiso returns 1 to go ahead. With 0 the refusal is noted in
                // Memoria.Error. With any other value nothing is written and no error is set, and
                // in both refused cases the -2147483647 below is returned unchanged.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.O104002_PERFILES);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    // Each write gets its own connection and transaction, so the profile and its
                    // log entry commit or roll back together.
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // id_cardex 0 means a new profile. The INSERT ends with SELECT
                        // SCOPE_IDENTITY(), so the new key comes back in the same batch for
                        // FoliosBD.Id to read.
                        if (elemento.id_cardex == 0)
                            cmd = new SqlCommand("INSERT INTO HOTECARDEX (es_empresa, id_mone, id_cuenta, id_dcto, clave_cardex, direccion, fecha_nac, precio_especial, empresa, " +
                                                 " dni_cif, vip, E_mail, localidad, ciudad, zip_code, provincia, observaciones, id_naci, id_idio, telefonos, fax, referencia, siglas, " +
                                                 " nombre_empresa, objeto_social, nombre_gerente, nombre, lugar_nacimiento, profesion, tipo_doc, sexo, venc_pas, tarj_cred, venc_tarj, eliminado) VALUES " +
                                                 " (@es_empresa, @id_mone, @id_cuenta, @id_dcto, @clave_cardex, @direccion, @fecha_nac, @precio_especial, @empresa, " +
                                                 " @dni_cif, @vip, @E_mail, @localidad, @ciudad, @zip_code, @provincia, @observaciones, @id_naci, @id_idio, @telefonos, @fax, @referencia, @siglas, " +
                                                 " @nombre_empresa, @objeto_social, @nombre_gerente, @nombre, @lugar_nacimiento, @profesion, @tipo_doc, @sexo, @venc_pas, @tarj_cred, @venc_tarj, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTECARDEX SET es_empresa = @es_empresa, id_mone = @id_mone, id_cuenta = @id_cuenta, id_dcto = @id_dcto, " +
                                                 " clave_cardex = @clave_cardex, direccion = @direccion, fecha_nac = @fecha_nac, precio_especial = @precio_especial, empresa = @empresa, " +
                                                 " dni_cif = @dni_cif, vip = @vip, E_mail = @E_mail, localidad = @localidad, ciudad = @ciudad, zip_code = @zip_code, provincia = @provincia, " +
                                                 " observaciones = @observaciones, id_naci = @id_naci, id_idio = @id_idio, telefonos = @telefonos, fax = @fax, referencia = @referencia, " +
                                                 " siglas = @siglas, nombre_empresa = @nombre_empresa, objeto_social = @objeto_social, nombre_gerente = @nombre_gerente, nombre = @nombre, " +
                                                 " lugar_nacimiento = @lugar_nacimiento, profesion = @profesion, tipo_doc = @tipo_doc, sexo = @sexo, venc_pas = @venc_pas, " +
                                                 " tarj_cred = @tarj_cred, venc_tarj = @venc_tarj, eliminado = @eliminado WHERE id_cardex = @id_cardex");
                        // @id_cardex is bound on both paths: the INSERT ignores it and the UPDATE
                        // needs it for its WHERE. Null texts are sent as empty text, while dates,
                        // flags and ids go as they are on the Perfil.
                        cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                        cmd.Parameters.Add("@es_empresa", SqlDbType.Bit).Value = elemento.es_empresa;
                        cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        cmd.Parameters.Add("@clave_cardex", SqlDbType.VarChar, 20).Value = elemento.clave_cardex ?? "";
                        cmd.Parameters.Add("@direccion", SqlDbType.VarChar, 255).Value = elemento.direccion ?? "";
                        cmd.Parameters.Add("@fecha_nac", SqlDbType.DateTime).Value = elemento.fecha_nac;
                        cmd.Parameters.Add("@precio_especial", SqlDbType.Money).Value = elemento.precio_especial;
                        cmd.Parameters.Add("@empresa", SqlDbType.Bit).Value = elemento.empresa;
                        cmd.Parameters.Add("@dni_cif", SqlDbType.VarChar, 30).Value = elemento.dni_cif ?? "";
                        cmd.Parameters.Add("@vip", SqlDbType.Bit).Value = elemento.vip;
                        cmd.Parameters.Add("@E_mail", SqlDbType.VarChar, 100).Value = elemento.E_mail ?? "";
                        cmd.Parameters.Add("@localidad", SqlDbType.VarChar, 50).Value = elemento.localidad ?? "";
                        cmd.Parameters.Add("@ciudad", SqlDbType.VarChar, 50).Value = elemento.ciudad ?? "";
                        cmd.Parameters.Add("@zip_code", SqlDbType.VarChar, 15).Value = elemento.zip_code ?? "";
                        cmd.Parameters.Add("@provincia", SqlDbType.VarChar, 50).Value = elemento.provincia ?? "";
                        cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 1000).Value = elemento.observaciones ?? "";
                        cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                        cmd.Parameters.Add("@id_idio", SqlDbType.Int).Value = elemento.id_idio;
                        cmd.Parameters.Add("@telefonos", SqlDbType.VarChar, 60).Value = elemento.telefonos ?? "";
                        cmd.Parameters.Add("@fax", SqlDbType.VarChar, 30).Value = elemento.fax ?? "";
                        cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento.referencia ?? "";
                        cmd.Parameters.Add("@siglas", SqlDbType.VarChar, 20).Value = elemento.siglas ?? "";
                        cmd.Parameters.Add("@nombre_empresa", SqlDbType.VarChar, 100).Value = elemento.nombre_empresa ?? "";
                        cmd.Parameters.Add("@objeto_social", SqlDbType.VarChar, 100).Value = elemento.objeto_social ?? "";
                        cmd.Parameters.Add("@nombre_gerente", SqlDbType.VarChar, 100).Value = elemento.nombre_gerente ?? "";
                        cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 100).Value = elemento.nombre ?? "";
                        cmd.Parameters.Add("@lugar_nacimiento", SqlDbType.VarChar, 60).Value = elemento.lugar_nacimiento ?? "";
                        cmd.Parameters.Add("@profesion", SqlDbType.VarChar, 60).Value = elemento.profesion ?? "";
                        cmd.Parameters.Add("@tipo_doc", SqlDbType.Bit).Value = elemento.tipo_doc;
                        cmd.Parameters.Add("@sexo", SqlDbType.Bit).Value = elemento.sexo;
                        cmd.Parameters.Add("@venc_pas", SqlDbType.DateTime).Value = elemento.venc_pas;
                        cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                        cmd.Parameters.Add("@venc_tarj", SqlDbType.DateTime).Value = elemento.venc_tarj;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        // A new profile returns the identity from SCOPE_IDENTITY. An edit returns
                        // its id when the UPDATE touched a row and 0 when no row had that id; for
                        // id 57 that is 57 or 0.
                        ret = elemento.id_cardex == 0 ? FoliosBD.Id(cmd, MainLink, trans) : cmd.ExecuteNonQuery() > 0 ? elemento.id_cardex : 0;

                        // Deletion is checked first, so a profile saved with eliminado set is
                        // logged as Eliminar even if it is new. The key in brackets identifies the
                        // profile in the log.
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_cardex == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.O104002_PERFILES, AccAction + " Perfiles [" + elemento.clave_cardex + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // Any failure, in the write or in the log, undoes both and closes the
                        // connection before the exception goes up.
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Busqueda de clientes
        /// <summary>
        /// The guests in the house (HOTEFACN of stays neither cancelled nor checked out), with room
        /// and nationality; the name matches from its start when principio, anywhere otherwise.
        /// </summary>
        public static DataTable GetBusquedaClientes(BusquedaClientesFiltro elemento2, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // The in-house condition comes from FoliosBD.EnCasa, appended right after AND, so
                // it must carry its own leading space. Deleted guest rows are dropped here.
                string w = " WHERE n.eliminado = 0 AND" + FoliosBD.EnCasa;
                if (elemento2.Fil_nombre)
                {
                    w += " AND n.nombre LIKE @nombre";
                    // With principio the pattern is text% and matches from the start, so 'Gar'
                    // finds 'Garcia' but not 'Vargas'. Otherwise %text% matches anywhere.
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 102).Value = (elemento2.principio ? "" : "%") + elemento2.vFil_nombre + "%";
                }
                // RoomingEntero adds an equality on the given column under a parameter name the
                // caller chooses, which the aliased columns need.
                RoomingEntero(ref w, cmd, elemento2.Fil_id_naci, "n.id_naci", elemento2.vFil_id_naci, "@id_naci");
                RoomingEntero(ref w, cmd, elemento2.Fil_id_habi, "e.id_habi", elemento2.vFil_id_habi, "@id_habi");
                // The INNER JOIN to HOTEFACE keeps only guests whose stay row exists. Room and
                // nationality are LEFT JOINs, so a guest without a room or with an unknown
                // nationality still appears, with nulls in those columns.
                cmd.CommandText = "SELECT n.id_facn, n.id_face, n.nombre, n.id_naci, na.nacionalidad, na.desc_nac, n.adulto, e.id_habi, hb.habitacion, " +
                                  " e.fecha_ent, e.fecha_sal, e.vip FROM HOTEFACN n INNER JOIN HOTEFACE e ON e.id_face = n.id_face " +
                                  " LEFT JOIN HOTEHABI hb ON hb.id_habi = e.id_habi LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci" + w +
                                  " ORDER BY n.nombre, hb.habitacion";
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Rooming
        /// <summary>
        /// The night price of a room use under a contract: the one GetReservasPrecio gives (the
        /// contract's prices are per room use, so id_ralo does not change it).
        /// </summary>
        public static float GetRoomingPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                // id_ralo is passed on unchanged and the price comes whole from the reservations
                // side, so both screens price a room use the same way.
                return GetReservasPrecio(id_cont, id_uhab, id_ralo, fecha_ent, fecha_sal, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rooming lists with their group, origin, profile key (Perfil), contract, operator name
        /// (operador) and, when p3 (Reporte) is false, one row per list with its first entry, last
        /// departure and number of rooms; when p3 is true, one row per live line with the line's
        /// columns. elemento.id_room other than 0 picks one list. Each Fil_ flag of p1 adds its
        /// criterion; criteria on lines or guests keep the lists that have such a line.
        /// Fil_estado keeps the states chosen among solicitadas (1), confirmadas (2), anuladas (4),
        /// checkin (5) and traslado (7). Eliminado = false leaves deleted lists out.
        /// </summary>
        public static DataTable GetRooming(Rooming elemento, RoomingFiltro p1, bool Eliminado, bool p3, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // w collects conditions on the list header and its joins; l collects conditions on
                // its lines. How l is used depends on p3, as the two branches below show.
                string w = " WHERE 1 = 1";
                string l = "";
                if (!Eliminado)
                    w += " AND r.eliminado = 0";
                if (elemento.id_room != 0)
                {
                    w += " AND r.id_room = @id_room";
                    cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = elemento.id_room;
                }
                RoomingEntero(ref w, cmd, p1.Fil_id_cont, "r.id_cont", p1.vFil_id_cont, "@f_id_cont");
                // Agency and market are the contract's (alias t). A list without a contract fails
                // these filters, since the LEFT JOIN leaves t null and the equality is then not
                // true.
                RoomingEntero(ref w, cmd, p1.Fil_id_agen, "t.id_agen", p1.vFil_id_agen, "@f_id_agen");
                RoomingEntero(ref w, cmd, p1.Fil_id_merc, "t.id_merc", p1.vFil_id_merc, "@f_id_merc");
                RoomingEntero(ref w, cmd, p1.Fil_id_grup, "r.id_grup", p1.vFil_id_grup, "@f_id_grup");
                RoomingEntero(ref w, cmd, p1.Fil_id_venta, "r.id_venta", p1.vFil_id_venta, "@f_id_venta");
                RoomingEntero(ref w, cmd, p1.Fil_id_oper, "r.id_oper", p1.vFil_id_oper, "@f_id_oper");
                RoomingEntero(ref w, cmd, p1.Fil_id_origen, "r.id_origen", p1.vFil_id_origen, "@f_id_origen");
                RoomingEntero(ref w, cmd, p1.Fil_nro_rooming, "r.nro_rooming", p1.vFil_nro_rooming, "@f_nro_rooming");
                if (p1.Fil_referencia)
                {
                    w += " AND r.referencia LIKE @f_referencia";
                    // The size 32 is the 30 of the list's referencia in PutRooming plus the two
                    // wildcards.
                    cmd.Parameters.Add("@f_referencia", SqlDbType.VarChar, 32).Value = "%" + p1.vFil_referencia + "%";
                }
                if (p1.Fil_cardex)
                {
                    w += " AND c.clave_cardex LIKE @f_cardex";
                    // The profile key is matched from its start, as in GetPerfiles.
                    cmd.Parameters.Add("@f_cardex", SqlDbType.VarChar, 11).Value = p1.vFil_cardex + "%";
                }
                // id_dega is the prepayment the list points to: nonzero keeps lists that have one,
                // zero keeps those without.
                if (p1.Fil_prepago)
                    w += p1.vFil_prepago ? " AND r.id_dega <> 0" : " AND r.id_dega = 0";
                w += FoliosBD.FiltroFecha(cmd, "r.fecha_rooming", "f_fecha_reserv", p1.Fil_fecha_reserv, p1.Fil_fecha_reserv_modo, p1.vFil_fecha_reserv, p1.vFil_fecha_reserv2);

                // From here on, conditions go to l and refer to the line alias l. They only make
                // sense once HOTEROOL is joined, which each branch below does in its own way.
                l += FoliosBD.FiltroFecha(cmd, "l.fecha_ent", "f_fecha_ent", p1.Fil_fecha_ent, p1.Fil_fecha_ent_modo, p1.vFil_fecha_ent, p1.vFil_fecha_ent2);
                l += FoliosBD.FiltroFecha(cmd, "l.fecha_sal", "f_fecha_sal", p1.Fil_fecha_sal, p1.Fil_fecha_sal_modo, p1.vFil_fecha_sal, p1.vFil_fecha_sal2);
                if (p1.Fil_estancia)
                {
                    // A line is in the house on a night when it entered on or before it and leaves
                    // after it. For 12 May a line of 10 to 12 May is out because it leaves that
                    // day; one of 10 to 13 May is in.
                    l += " AND l.fecha_ent <= @f_estancia AND l.fecha_sal > @f_estancia";
                    cmd.Parameters.Add("@f_estancia", SqlDbType.DateTime).Value = p1.vFil_estancia.Date;
                }
                if (p1.Fil_id_thab)
                {
                    // Room type is not stored on the line. It is reached through the line's room
                    // use, keeping lines whose id_uhab belongs to the chosen type in HOTEUHAB.
                    l += " AND l.id_uhab IN (SELECT id_uhab FROM HOTEUHAB WHERE id_thab = @f_id_thab)";
                    cmd.Parameters.Add("@f_id_thab", SqlDbType.Int).Value = p1.vFil_id_thab;
                }
                RoomingEntero(ref l, cmd, p1.Fil_id_uhab, "l.id_uhab", p1.vFil_id_uhab, "@f_id_uhab");
                RoomingEntero(ref l, cmd, p1.Fil_id_ralo, "l.id_ralo", p1.vFil_id_ralo, "@f_id_ralo");
                RoomingEntero(ref l, cmd, p1.Fil_id_vuelent, "l.id_vuelent", p1.vFil_id_vuelent, "@f_id_vuelent");
                RoomingEntero(ref l, cmd, p1.Fil_id_vuelsal, "l.id_vuelsal", p1.vFil_id_vuelsal, "@f_id_vuelsal");
                // This filters on whether a room has been assigned: id_habi nonzero means
                // assigned.
                if (p1.Fil_hab_asig)
                    l += p1.vFil_hab_asig ? " AND l.id_habi <> 0" : " AND l.id_habi = 0";
                if (p1.Fil_nombre)
                {
                    // Guest criteria look into the line's live guests, so a line matches when at
                    // least one guest does. The size 62 is the 60 of the guest name plus the two
                    // wildcards.
                    l += " AND EXISTS (SELECT 1 FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0 AND h.nombre LIKE @f_nombre)";
                    cmd.Parameters.Add("@f_nombre", SqlDbType.VarChar, 62).Value = "%" + p1.vFil_nombre + "%";
                }
                if (p1.Fil_id_naci)
                {
                    l += " AND EXISTS (SELECT 1 FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0 AND h.id_naci = @f_id_naci)";
                    cmd.Parameters.Add("@f_id_naci", SqlDbType.Int).Value = p1.vFil_id_naci;
                }
                if (p1.Fil_estado)
                {
                    // Each chosen state adds a comma and its code: confirmadas and checkin give
                    // ",2,5", Substring(1) drops the first comma, and the clause becomes IN (2,5).
                    // With the flag on but no state chosen, 1 = 0 makes the result empty.
                    string e = (p1.solicitadas ? ",1" : "") + (p1.confirmadas ? ",2" : "") + (p1.anuladas ? ",4" : "") +
                               (p1.checkin ? ",5" : "") + (p1.traslado ? ",7" : "");
                    l += e == "" ? " AND 1 = 0" : " AND l.id_estado IN (" + e.Substring(1) + ")";
                }

                // r.* carries every header column. The joined names are aliased so they keep the
                // names the screens read, such as Perfil and operador.
                string s = "SELECT r.*, op.nombre AS operador, g.desc_grup, o.Desc_Origen AS desc_origen, c.clave_cardex AS Perfil, " +
                           " t.contrato, t.desc_cont";
                // All header joins are LEFT, so a list keeps its row when its group, origin,
                // profile, contract or operator is missing. ReseOperadores supplies the operator
                // source joined as op.
                string f = " FROM HOTEROOM r" +
                           " LEFT JOIN HOTEGRUP g ON g.id_grup = r.id_grup" +
                           " LEFT JOIN HOTEORIGEN o ON o.id_origen = r.id_origen" +
                           " LEFT JOIN HOTECARDEX c ON c.id_cardex = r.Id_Cardex2" +
                           " LEFT JOIN HOTECONT t ON t.id_cont = r.id_cont" +
                           " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = r.id_oper";
                // The report lists one row per live line. The lines are INNER JOINed, so a list
                // with no live line gives no rows, and l is added straight after w because each of
                // its clauses already starts with AND.
                if (p3)
                {
                    // Line columns that share a name with the header, observaciones and
                    // referencia, are renamed so both survive in one row. huespedes counts the
                    // line's live guests.
                    s += ", l.id_rool, l.fecha_ent, l.fecha_sal, l.id_uhab, l.id_ralo, l.id_habi, l.precio, l.id_estado, l.id_vuelent, l.id_vuelsal, " +
                         " l.observaciones AS observaciones_linea, l.referencia AS referencia_linea, l.id_face, u.uso_hab, a.cod_ralo, hb.habitacion, " +
                         " (SELECT COUNT(*) FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0) AS huespedes";
                    f += " INNER JOIN HOTEROOL l ON l.id_room = r.id_room AND l.eliminado = 0" +
                         " LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab" +
                         " LEFT JOIN HOTERALO a ON a.id_ralo = l.id_ralo" +
                         " LEFT JOIN HOTEHABI hb ON hb.id_habi = l.id_habi";
                    cmd.CommandText = s + f + w + l + " ORDER BY r.nro_rooming, l.id_rool";
                }
                else
                {
                    // The summary keeps one row per list: entry is the earliest live line's,
                    // departure the latest, and cant_hab the number of live lines. With no live
                    // line the dates are NULL and the count is 0.
                    s += ", (SELECT MIN(x.fecha_ent) FROM HOTEROOL x WHERE x.id_room = r.id_room AND x.eliminado = 0) AS fecha_ent" +
                         ", (SELECT MAX(x.fecha_sal) FROM HOTEROOL x WHERE x.id_room = r.id_room AND x.eliminado = 0) AS fecha_sal" +
                         ", (SELECT COUNT(*) FROM HOTEROOL x WHERE x.id_room = r.id_room AND x.eliminado = 0) AS cant_hab";
                    // Line criteria become an EXISTS over the list's live lines, so a list is kept
                    // when at least one line meets all of them together. The subquery uses the
                    // alias l, so the same text in l works in both branches.
                    if (l != "")
                        w += " AND EXISTS (SELECT 1 FROM HOTEROOL l WHERE l.id_room = r.id_room AND l.eliminado = 0" + l + ")";
                    cmd.CommandText = s + f + w + " ORDER BY r.nro_rooming";
                }
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The printed list: one row per live line of the list elemento.id_room (every list when 0),
        /// with the header's columns, as GetRooming gives them with Reporte.
        /// </summary>
        public static DataTable RepRooming(Rooming elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // An empty RoomingFiltro sets no criterion, so only the list id and Eliminado
                // narrow the rows, and true asks for the per-line rows.
                return GetRooming(elemento, new RoomingFiltro(), Eliminado, true, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a list under permission 1010: a new one (id_room 0) takes the next number from
        /// HOTETABL.consec_rooming and the signed-in operator; then each row of detalle (the columns of
        /// RoomingDetalle; id_rool 0 or missing adds the line) is saved. Unless forzar, a line whose
        /// room is taken on those nights by another live line, or that would ask on a night for more
        /// rooms of its type than there are, returns -1 and nothing is saved; unless forzar_release, a
        /// line entering within the contract's release days returns -2.
        /// actualiza_tari prices the lines with GetRoomingPrecio. Returns the list's id, or
        /// -2147483647 when permission is refused.
        /// </summary>
        public static int PutRooming(Rooming elemento, DataTable detalle, bool forzar, bool forzar_release, bool actualiza_tari, Identidad iden)
        {
            try
            {
                // Release is handled as in PutPerfiles: only 1 writes, and 0 also sets
                // Memoria.Error.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // nro and id_oper start as the caller's values and are replaced only for a
                        // new list.
                        int nro = elemento.nro_rooming;
                        int id_oper = elemento.id_oper;
                        SqlCommand cmd;
                        if (elemento.id_room == 0)
                        {
                            // The number is taken on this connection and inside this transaction,
                            // together with the header write that uses it.
                            nro = FoliosBD.Consecutivo("consec_rooming", MainLink, trans);
                            // A new list is recorded under the signed-in user, not under the
                            // caller's id_oper.
                            id_oper = iden.U;
                            cmd = new SqlCommand("INSERT INTO HOTEROOM (id_dega, id_grup, id_cont, id_origen, referencia, nro_rooming, fecha_rooming, id_venta, id_oper, Id_Cardex2, KActivo, eliminado) " +
                                                 " VALUES (@id_dega, @id_grup, @id_cont, @id_origen, @referencia, @nro_rooming, @fecha_rooming, @id_venta, @id_oper, @Id_Cardex2, @KActivo, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        }
                        else
                            cmd = new SqlCommand("UPDATE HOTEROOM SET id_dega = @id_dega, id_grup = @id_grup, id_cont = @id_cont, id_origen = @id_origen, referencia = @referencia, " +
                                                 " fecha_rooming = @fecha_rooming, id_venta = @id_venta, Id_Cardex2 = @Id_Cardex2, KActivo = @KActivo, eliminado = @eliminado " +
                                                 " WHERE id_room = @id_room");
                        // Every parameter is bound for both statements. The UPDATE does not name
                        // nro_rooming or id_oper, so an edited list keeps its number and the
                        // operator that created it.
                        cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = elemento.id_room;
                        cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                        cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                        cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                        cmd.Parameters.Add("@id_origen", SqlDbType.SmallInt).Value = elemento.id_origen;
                        cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 30).Value = elemento.referencia ?? "";
                        cmd.Parameters.Add("@nro_rooming", SqlDbType.Int).Value = nro;
                        cmd.Parameters.Add("@fecha_rooming", SqlDbType.DateTime).Value = elemento.fecha_rooming;
                        cmd.Parameters.Add("@id_venta", SqlDbType.Int).Value = elemento.id_venta;
                        cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = id_oper;
                        cmd.Parameters.Add("@Id_Cardex2", SqlDbType.Int).Value = elemento.Id_Cardex2;
                        cmd.Parameters.Add("@KActivo", SqlDbType.Bit).Value = elemento.KActivo;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        if (elemento.id_room == 0)
                            ret = FoliosBD.Id(cmd, MainLink, trans);
                        else
                        {
                            // FoliosBD.Tabla runs the UPDATE on this transaction and its result is
                            // not read. The stored number is then read back, because the UPDATE
                            // leaves nro_rooming alone and the log should show the stored number,
                            // not the caller's.
                            FoliosBD.Tabla(cmd, MainLink, trans);
                            ret = elemento.id_room;
                            nro = int.Parse(FoliosBD.Tabla(FoliosBD.Comando("SELECT nro_rooming FROM HOTEROOM WHERE id_room = @id", "@id", ret), MainLink, trans).Rows[0]["nro_rooming"].ToString());
                        }

                        // A null detalle saves only the header. Otherwise rows are saved in table
                        // order, each tied to the list id just obtained.
                        if (detalle != null)
                        {
                            foreach (DataRow dr in detalle.Rows)
                            {
                                RoomingDetalle d = RoomingLinea(dr);
                                d.id_room = ret;
                                // The contract passed is the header's as saved in this call, so
                                // release and pricing use it even when the contract changed in
                                // this same save.
                                int r = RoomingGuardarLinea(d, elemento.id_cont, forzar, forzar_release, actualiza_tari, MainLink, trans);
                                // The first rejected line stops the loop: -1 or -2 becomes the
                                // result and later rows are not tried.
                                if (r < 0)
                                {
                                    ret = r;
                                    break;
                                }
                            }
                        }

                        // A negative result rolls back the header and every line already saved in
                        // this call. The caller learns the reason from -1 or -2, and nothing is
                        // logged.
                        if (ret < 0)
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return ret;
                        }

                        // The log shows the list's number, either new or read back above.
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_room == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Rooming [" + nro + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Puts every live line of the list in state id_estado (see GetRooming), under permission
        /// 1010, except lines already checked in (state 5 or with a check-in). The reason goes to the
        /// log sheet. Returns the number of lines changed, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutRoomingEstado(int id_room, int id_estado, string motivo, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // Deleted lines, lines in check-in (5) and lines already tied to a stay
                        // (id_face nonzero) keep their state. The count returned is the rows the
                        // UPDATE changed, which is 0 when every line was skipped.
                        SqlCommand cmd = FoliosBD.Comando("UPDATE HOTEROOL SET id_estado = @id_estado WHERE id_room = @id AND eliminado = 0 AND id_estado <> 5 AND id_face = 0", "@id", id_room);
                        cmd.Parameters.Add("@id_estado", SqlDbType.SmallInt).Value = id_estado;
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        ret = cmd.ExecuteNonQuery();

                        DataTable t = FoliosBD.Tabla(FoliosBD.Comando("SELECT nro_rooming FROM HOTEROOM WHERE id_room = @id", "@id", id_room), MainLink, trans);
                        // When the list row is missing, the log falls back to the id. The change
                        // is logged and committed even when no line changed.
                        string nro = t.Rows.Count > 0 ? t.Rows[0]["nro_rooming"].ToString() : id_room.ToString();
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Estado " + id_estado + " Rooming [" + nro + "] " + motivo, MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live lines of a list with their room use, regime and room codes and their number of
        /// guests.
        /// </summary>
        public static DataTable GetRoomingDetalle(int id_room, Identidad iden)
        {
            try
            {
                // Ordering by id_rool returns the lines in the order their identity ids were
                // given.
                SqlCommand cmd = FoliosBD.Comando("SELECT l.*, u.uso_hab, a.cod_ralo, hb.habitacion, " +
                                                " (SELECT COUNT(*) FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0) AS huespedes " +
                                                " FROM HOTEROOL l LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                                                " LEFT JOIN HOTERALO a ON a.id_ralo = l.id_ralo LEFT JOIN HOTEHABI hb ON hb.id_habi = l.id_habi " +
                                                " WHERE l.id_room = @id AND l.eliminado = 0 ORDER BY l.id_rool", "@id", id_room);
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one line (id_rool 0 adds it) under permission 1010, with PutRooming's checks and
        /// return values (-1 room taken or type overbooked, -2 release); the reason goes to the log
        /// sheet. Returns the line's id.
        /// </summary>
        public static int PutRoomingDetalle(RoomingDetalle elemento, bool forzar, bool forzar_release, string motivo, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // The list's contract and number come from the stored header. Rows[0]
                        // throws when no list has elemento.id_room, and the catch below undoes the
                        // transaction before passing that on.
                        DataTable t = FoliosBD.Tabla(FoliosBD.Comando("SELECT id_cont, nro_rooming FROM HOTEROOM WHERE id_room = @id", "@id", elemento.id_room), MainLink, trans);
                        // actualiza_tari is false here, so a single line keeps the price it comes
                        // with.
                        ret = RoomingGuardarLinea(elemento, int.Parse(t.Rows[0]["id_cont"].ToString()), forzar, forzar_release, false, MainLink, trans);
                        if (ret < 0)
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return ret;
                        }

                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_rool == 0 ? "Crear" : "Editar";
                        // The log names the list and the line as number-id, for example
                        // [154-8832]; ret is the line's id after a successful save.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Rooming Detalle [" + t.Rows[0]["nro_rooming"] + "-" + ret + "] " + motivo, MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live guests of a line, with the key of their profile (clave_cardex) and nationality.
        /// </summary>
        public static DataTable GetRoomingHuespedes(int id_rool, Identidad iden)
        {
            try
            {
                SqlCommand cmd = FoliosBD.Comando("SELECT h.*, c.clave_cardex, n.nacionalidad FROM HOTEROON h LEFT JOIN HOTECARDEX c ON c.id_cardex = h.id_cardex " +
                                                " LEFT JOIN HOTENACI n ON n.id_naci = h.id_naci WHERE h.id_rool = @id AND h.eliminado = 0 ORDER BY h.id_roon", "@id", id_rool);
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        public static int PutRoomingHuespedes(RoomingHuesped elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(elemento.id_roon == 0
                    ? "INSERT INTO HOTEROON (id_rool, nombre, adulto, id_naci, id_cardex, eliminado) VALUES (@id_rool, @nombre, @adulto, @id_naci, @id_cardex, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTEROON SET id_rool = @id_rool, nombre = @nombre, adulto = @adulto, id_naci = @id_naci, id_cardex = @id_cardex, eliminado = @eliminado WHERE id_roon = @id");
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = elemento.id_roon;
                cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = elemento.id_rool;
                cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 60).Value = elemento.nombre ?? "";
                cmd.Parameters.Add("@adulto", SqlDbType.Bit).Value = elemento.adulto;
                cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                return RoomingGuardar(cmd, elemento.id_roon, elemento.eliminado, "Rooming Huespedes [" + elemento.nombre + "]", iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live direct charges of a line with their billing concept and importe = cantidad * precio
        /// for each day from fecha_desde to fecha_hasta (both included).
        /// </summary>
        public static DataTable GetRoomingCargosDirectos(int id_rool, Identidad iden)
        {
            try
            {
                // importe counts both ends of the range. Two units at 15 from 1 to 3 May give
                // DATEDIFF 2, plus 1 is 3 days, so 2 * 15 * 3 = 90.
                SqlCommand cmd = FoliosBD.Comando("SELECT a.*, k.cod_con0, k.desc_con0, a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1) AS importe FROM HOTERLAU a " +
                                                " LEFT JOIN HOTECON0 k ON k.id_con0 = a.id_con0 WHERE a.id_rool = @id AND a.eliminado = 0 ORDER BY a.fecha_desde, a.id_rlau", "@id", id_rool);
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        public static int PutRoomingCargosDirectos(RoomingCargoDirecto elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(elemento.id_rlau == 0
                    ? "INSERT INTO HOTERLAU (id_rool, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) VALUES (@id_rool, @id_serv, @fecha_desde, @fecha_hasta, @cantidad, @precio, @Id_Ralo, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTERLAU SET id_rool = @id_rool, id_con0 = @id_serv, fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, cantidad = @cantidad, precio = @precio, Id_Ralo = @Id_Ralo, eliminado = @eliminado WHERE id_rlau = @id");
                // RoomingCargo binds the nine parameters both charge tables use, so both
                // statements here must use exactly those names.
                RoomingCargo(cmd, elemento.id_rlau, elemento.id_rool, elemento.id_con0, elemento.fecha_desde, elemento.fecha_hasta, elemento.cantidad, elemento.precio, elemento.Id_Ralo, elemento.eliminado);
                return RoomingGuardar(cmd, elemento.id_rlau, elemento.eliminado, "Rooming Cargos Directos [" + elemento.id_rool + "-" + elemento.id_con0 + "]", iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live agency charges of a line with their agency service and importe = cantidad * precio
        /// for each day from fecha_desde to fecha_hasta (both included).
        /// </summary>
        public static DataTable GetRoomingCargosAgencia(int id_rool, Identidad iden)
        {
            try
            {
                // The day count works as for direct charges: a one-day range, fecha_desde equal to
                // fecha_hasta, gives DATEDIFF 0 and is counted once.
                SqlCommand cmd = FoliosBD.Comando("SELECT a.*, k.cod_cfag, k.desc_cfag, a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1) AS importe FROM HOTERLAG a " +
                                                " LEFT JOIN HOTECFAG k ON k.id_cfag = a.id_cfag WHERE a.id_rool = @id AND a.eliminado = 0 ORDER BY a.fecha_desde, a.id_rlag", "@id", id_rool);
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Mirrors PutRoomingCargosDirectos for HOTERLAG, with the agency service id going to
        /// id_cfag.
        /// </summary>
        public static int PutRoomingCargosAgencia(RoomingCargoAgencia elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(elemento.id_rlag == 0
                    ? "INSERT INTO HOTERLAG (id_rool, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) VALUES (@id_rool, @id_serv, @fecha_desde, @fecha_hasta, @cantidad, @precio, @Id_Ralo, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTERLAG SET id_rool = @id_rool, id_cfag = @id_serv, fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, cantidad = @cantidad, precio = @precio, Id_Ralo = @Id_Ralo, eliminado = @eliminado WHERE id_rlag = @id");
                RoomingCargo(cmd, elemento.id_rlag, elemento.id_rool, elemento.id_cfag, elemento.fecha_desde, elemento.fecha_hasta, elemento.cantidad, elemento.precio, elemento.Id_Ralo, elemento.eliminado);
                return RoomingGuardar(cmd, elemento.id_rlag, elemento.eliminado, "Rooming Cargos Agencia [" + elemento.id_rool + "-" + elemento.id_cfag + "]", iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a list's live payment terms in due order; id_roga breaks ties between terms due
        /// on the same date.
        /// </summary>
        public static DataTable GetRoomingPlazos(int id_room, Identidad iden)
        {
            try
            {
                return FoliosBD.Consulta(FoliosBD.Comando("SELECT * FROM HOTEROGA WHERE id_room = @id AND eliminado = 0 ORDER BY fecha_plazo, id_roga", "@id", id_room), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Terms belong to the list header (id_room), not to a line, and importe goes as Float.
        /// </summary>
        public static int PutRoomingPlazos(RoomingPlazo elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(elemento.id_roga == 0
                    ? "INSERT INTO HOTEROGA (id_room, fecha_plazo, importe, eliminado) VALUES (@id_room, @fecha_plazo, @importe, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTEROGA SET id_room = @id_room, fecha_plazo = @fecha_plazo, importe = @importe, eliminado = @eliminado WHERE id_roga = @id");
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = elemento.id_roga;
                cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = elemento.id_room;
                cmd.Parameters.Add("@fecha_plazo", SqlDbType.DateTime).Value = elemento.fecha_plazo;
                cmd.Parameters.Add("@importe", SqlDbType.Float).Value = elemento.importe;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                return RoomingGuardar(cmd, elemento.id_roga, elemento.eliminado, "Rooming Plazos [" + elemento.id_room + "]", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Historicos
        /// <summary>
        /// Payment terms of reservations (tipo RE, HOTEREGA) and rooming lists (tipo RL, HOTEROGA)
        /// due from FecIni to FecFin, with the element's total of terms, the prepayments assigned to it
        /// (pagado) and what is left (pendiente). Modo 1 takes reservations only, 2 rooming lists only,
        /// any other both; id_agen, id_merc, id_cont other than 0 keep that contract's agency, market
        /// or contract. incl_pend adds the earlier terms of elements not fully paid; incl_pend_hist adds
        /// the elements that went to the history (no line still solicitada, confirmada or en espera).
        /// </summary>
        public static DataSet GetPlazosPrepagosRep(int Modo, DateTime FecIni, DateTime FecFin, int id_agen, int id_merc, int id_cont, bool incl_pend, bool incl_pend_hist, Identidad iden)
        {
            try
            {
                // Each part returns one row per live term with its element's totals. total_plazos
                // sums all the element's live terms, and pagado sums the live prepayments assigned
                // to it (asignada_a 1 for reservations, 2 for lists), or 0 when there are none.
                string re = "SELECT 'RE' AS tipo, r.id_rese AS id_elem, r.nro_reserva AS numero, r.nombre, r.id_cont, g.id_rega AS id_plazo, g.fecha_plazo, g.importe, " +
                            " (SELECT SUM(x.importe) FROM HOTEREGA x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) AS total_plazos, " +
                            " ISNULL((SELECT SUM(d.importe) FROM HOTEDEGA d WHERE d.asignada_a = 1 AND d.id_refer = r.id_rese AND d.eliminado = 0), 0) AS pagado, " +
                            " CASE WHEN r.id_estado IN (1, 2, 3) THEN 0 ELSE 1 END AS historico " +
                            " FROM HOTEREGA g INNER JOIN HOTERESE r ON r.id_rese = g.id_rese WHERE g.eliminado = 0 AND r.eliminado = 0";
                // For a list, the name shown is its referencia. A list counts as history only when
                // none of its live lines is still in state 1, 2 or 3.
                string rl = "SELECT 'RL' AS tipo, m.id_room AS id_elem, m.nro_rooming AS numero, m.referencia AS nombre, m.id_cont, o.id_roga AS id_plazo, o.fecha_plazo, o.importe, " +
                            " (SELECT SUM(x.importe) FROM HOTEROGA x WHERE x.id_room = m.id_room AND x.eliminado = 0) AS total_plazos, " +
                            " ISNULL((SELECT SUM(d.importe) FROM HOTEDEGA d WHERE d.asignada_a = 2 AND d.id_refer = m.id_room AND d.eliminado = 0), 0) AS pagado, " +
                            " CASE WHEN EXISTS (SELECT 1 FROM HOTEROOL l WHERE l.id_room = m.id_room AND l.eliminado = 0 AND l.id_estado IN (1, 2, 3)) THEN 0 ELSE 1 END AS historico " +
                            " FROM HOTEROGA o INNER JOIN HOTEROOM m ON m.id_room = o.id_room WHERE o.eliminado = 0 AND m.eliminado = 0";
                // Modo 1 keeps the reservations part, 2 the rooming part, and any other joins both
                // with UNION ALL. That works because both SELECTs give the same columns in the
                // same order.
                string u = Modo == 1 ? re : Modo == 2 ? rl : re + " UNION ALL " + rl;
                SqlCommand cmd = new SqlCommand("");
                // The outer filters run on the derived table p, so they can use total_plazos and
                // pagado. With incl_pend, a term due before FecIni still shows when its element
                // has more in terms than paid: terms of 300 and 200 with 350 paid give 500 > 350,
                // so both show.
                string w = " WHERE p.fecha_plazo < @fin" + (incl_pend ? " AND (p.fecha_plazo >= @ini OR p.total_plazos > p.pagado)" : " AND p.fecha_plazo >= @ini");
                cmd.Parameters.Add("@ini", SqlDbType.DateTime).Value = FecIni.Date;
                // The end is the day after FecFin at midnight, compared with <, so every time on
                // FecFin counts. For 1 to 31 March, fecha_plazo runs from 1 March 00:00 up to just
                // before 1 April.
                cmd.Parameters.Add("@fin", SqlDbType.DateTime).Value = FecFin.Date.AddDays(1);
                if (!incl_pend_hist)
                    w += " AND p.historico = 0";
                // Agency and market come from the contract joined as t, and the contract from p. A
                // 0 means no filter on that key.
                RoomingEntero(ref w, cmd, id_agen != 0, "t.id_agen", id_agen, "@id_agen");
                RoomingEntero(ref w, cmd, id_merc != 0, "t.id_merc", id_merc, "@id_merc");
                RoomingEntero(ref w, cmd, id_cont != 0, "p.id_cont", id_cont, "@id_cont");
                // pendiente is what is left to pay, 500 - 350 = 150 in the example above. Ordering
                // by date, type, number and term keeps one element's terms together within a day.
                cmd.CommandText = "SELECT p.*, p.total_plazos - p.pagado AS pendiente, t.contrato, t.id_agen, ag.agencia, t.id_merc FROM (" + u + ") p " +
                                  " LEFT JOIN HOTECONT t ON t.id_cont = p.id_cont LEFT JOIN HOTEAGEN ag ON ag.id_agen = t.id_agen" + w +
                                  " ORDER BY p.fecha_plazo, p.tipo, p.numero, p.id_plazo";
                // ConsultaDS returns the result as a DataSet, here with a single table.
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The rooms of a reservation (Modo 0: its lines, HOTELRES) or of a rooming list (any other
        /// Modo: its lines, and their guests as the second table), deleted lines left out.
        /// </summary>
        public static DataSet GetHISTHabiReseRoom(int Modo, int id_elem, Identidad iden)
        {
            try
            {
                // A reservation's lines come back as the only table. Lists return
                // GetRoomingDetalle's lines first and their guests second.
                if (Modo == 0)
                    return FoliosBD.ConsultaDS(FoliosBD.Comando("SELECT l.*, u.uso_hab, a.cod_ralo, hb.habitacion FROM HOTELRES l LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                                                               " LEFT JOIN HOTERALO a ON a.id_ralo = l.id_ralo LEFT JOIN HOTEHABI hb ON hb.id_habi = l.id_habi " +
                                                               " WHERE l.id_rese = @id AND l.eliminado = 0 ORDER BY l.id_lres", "@id", id_elem), iden);
                DataSet ds = new DataSet();
                ds.Tables.Add(GetRoomingDetalle(id_elem, iden));
                // Guests are taken only from live lines of the list, ordered by line so they can
                // be matched to the first table's rows.
                ds.Tables.Add(FoliosBD.Consulta(FoliosBD.Comando("SELECT h.*, n.nacionalidad FROM HOTEROON h INNER JOIN HOTEROOL l ON l.id_rool = h.id_rool " +
                                                           " LEFT JOIN HOTENACI n ON n.id_naci = h.id_naci WHERE l.id_room = @id AND l.eliminado = 0 AND h.eliminado = 0 " +
                                                           " ORDER BY h.id_rool, h.id_roon", "@id", id_elem), iden));
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Prepayments (HOTEDEGA) with currency, link, contract and operator; Modo 1 the live ones,
        /// 2 the cancelled ones (eliminado), any other all. Each Fil_ flag adds its criterion (ranges
        /// by day; fecha_activos: received by that day, not expired nor cancelled before it; no_tari:
        /// without contract). fecha_crf and fecha_oficina have no column in the table and are not
        /// applied. The second table totals importe per currency.
        /// </summary>
        public static DataSet GetHISTPrepagos(int Modo, HISTPrepago elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // Modo picks live, cancelled or all prepayments, and every later filter is
                // appended to this condition.
                string w = Modo == 1 ? " WHERE d.eliminado = 0" : Modo == 2 ? " WHERE d.eliminado = 1" : " WHERE 1 = 1";
                if (elemento.Fil_Nombre_Depo)
                {
                    w += " AND d.nombre_depo LIKE @nombre_depo";
                    cmd.Parameters.Add("@nombre_depo", SqlDbType.VarChar, 62).Value = "%" + elemento.vFil_Nombre_Depo + "%";
                }
                if (elemento.Fil_importe)
                {
                    // Amounts compare within half a cent either side, so a value stored as a float
                    // matches the amount typed: 120.50 keeps rows from above 120.495 to below
                    // 120.505.
                    w += " AND d.importe > @importe - 0.005 AND d.importe < @importe + 0.005";
                    cmd.Parameters.Add("@importe", SqlDbType.Float).Value = elemento.vFil_importe;
                }
                RoomingEntero(ref w, cmd, elemento.Fil_id_endg, "d.id_endg", elemento.vFil_id_endg, "@id_endg");
                RoomingEntero(ref w, cmd, elemento.Fil_id_cont, "d.id_cont", elemento.vFil_id_cont, "@id_cont");
                RoomingEntero(ref w, cmd, elemento.Fil_id_mone, "d.id_mone", elemento.vFil_id_mone, "@id_mone");
                RoomingEntero(ref w, cmd, elemento.Fil_id_oper, "d.operador", elemento.vFil_id_oper, "@id_oper");
                RoomingTexto(ref w, cmd, elemento.Fil_doc_pa, "d.doc_pa", elemento.vFil_doc_pa);
                RoomingTexto(ref w, cmd, elemento.Fil_documento_ext, "d.documento_ext", elemento.vFil_documento_ext);
                RoomingTexto(ref w, cmd, elemento.Fil_referencia, "d.referencia", elemento.vFil_referencia);
                // Each of these date filters is always a range (mode 3) with its own parameter
                // prefix, so any of them can be on together.
                w += FoliosBD.FiltroFecha(cmd, "d.Fecha_recepcion", "f_recepcion", elemento.Fil_fecha_recepcion, 3, elemento.vFil_fecha_recepcion, elemento.vFil_fecha_recepcion2);
                w += FoliosBD.FiltroFecha(cmd, "d.fecha_asignacion", "f_asignacion", elemento.Fil_fecha_asignacion, 3, elemento.vFil_fecha_asignacion, elemento.vFil_fecha_asignacion2);
                w += FoliosBD.FiltroFecha(cmd, "d.fecha_caducidad", "f_caducidad", elemento.Fil_fecha_caducidad, 3, elemento.vFil_fecha_caducidad, elemento.vFil_fecha_caducidad2);
                w += FoliosBD.FiltroFecha(cmd, "d.fecha_anulacion", "f_anulacion", elemento.Fil_fecha_anulacion, 3, elemento.vFil_fecha_anulacion, elemento.vFil_fecha_anulacion2);
                if (elemento.Fil_fecha_activos)
                {
                    // A prepayment is active on a day when it was received before the next day,
                    // has not expired before the day, and was not cancelled before the next day.
                    // For 10 May, one expiring on 10 May counts, but one cancelled on 10 May does
                    // not.
                    w += " AND d.Fecha_recepcion < @f_activos_2 AND d.fecha_caducidad >= @f_activos AND (d.fecha_anulacion IS NULL OR d.fecha_anulacion >= @f_activos_2)";
                    cmd.Parameters.Add("@f_activos", SqlDbType.DateTime).Value = elemento.vFil_fecha_activos.Date;
                    cmd.Parameters.Add("@f_activos_2", SqlDbType.DateTime).Value = elemento.vFil_fecha_activos.Date.AddDays(1);
                }
                if (elemento.Fil_nro_dega)
                {
                    // A range of numbers with both ends included; the same value twice finds a
                    // single number.
                    w += " AND d.nro_dega BETWEEN @nro_dega AND @nro_dega2";
                    cmd.Parameters.Add("@nro_dega", SqlDbType.Int).Value = elemento.vFil_nro_dega;
                    cmd.Parameters.Add("@nro_dega2", SqlDbType.Int).Value = elemento.vFil_nro_dega2;
                }
                if (elemento.Fil_no_tari)
                    w += " AND d.id_cont = 0";
                // f holds the FROM, the joins and the WHERE, and both statements use it, so the
                // detail and the totals cover the same rows. Both run in one batch with the same
                // parameters and return two tables.
                string f = " FROM HOTEDEGA d LEFT JOIN SICLAMON m ON m.id_mone = d.id_mone LEFT JOIN HOTEENDG e ON e.id_endg = d.id_endg " +
                           " LEFT JOIN HOTECONT t ON t.id_cont = d.id_cont LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = d.operador" + w;
                // Totals group by currency, so amounts in different currencies are not added
                // together.
                cmd.CommandText = "SELECT d.*, m.cod_mone, e.cod_endg, t.contrato, op.nombre AS oper_nombre" + f + " ORDER BY d.nro_dega, d.id_dega; " +
                                  "SELECT d.id_mone, m.cod_mone, COUNT(*) AS cantidad, SUM(d.importe) AS importe" + f + " GROUP BY d.id_mone, m.cod_mone ORDER BY m.cod_mone";
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The history of reservations (Modo 0, one row each) or rooming lists (any other Modo, one row
        /// per line with its list's columns): the live ones in the states the flags choose among
        /// check_in (5), no_show (8), anulada (4), rooming (6, passed to a list) and traslado (7); no
        /// flag takes all five. Each Fil_ flag adds its criterion (ranges by day and by number; on a
        /// rooming list, names and nationalities are the guests', fecha_anul has no column).
        /// </summary>
        public static DataSet GetHISTReseRoom(int Modo, HISTReseRoom elemento, Identidad iden)
        {
            try
            {
                // rese picks which query the same filters are written for. On reservations the
                // alias r is the header; on lists l is the line and m its header.
                bool rese = Modo == 0;
                string e = (elemento.Fil_check_in ? ",5" : "") + (elemento.Fil_no_show ? ",8" : "") + (elemento.Fil_anulada ? ",4" : "") +
                           (elemento.Fil_rooming ? ",6" : "") + (elemento.Fil_traslado ? ",7" : "");
                // No state flag means all five history states. check_in and anulada give ",5,4",
                // which becomes IN (5,4) once the first comma is dropped.
                e = e == "" ? "4, 5, 6, 7, 8" : e.Substring(1);
                SqlCommand cmd = new SqlCommand("");
                string w = rese ? " WHERE r.eliminado = 0 AND r.id_estado IN (" + e + ")" : " WHERE l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (" + e + ")";
                // cab names the header alias and is used for the columns both headers have, such
                // as id_cont, id_oper and referencia.
                string cab = rese ? "r" : "m";
                if (elemento.Fil_nro_reserva)
                {
                    w += rese ? " AND r.nro_reserva BETWEEN @nro_rese AND @nro_rese2" : " AND m.id_room IN (SELECT id_room FROM HOTERESE WHERE nro_reserva BETWEEN @nro_rese AND @nro_rese2)";
                    cmd.Parameters.Add("@nro_rese", SqlDbType.Int).Value = elemento.vFil_nro_reserva;
                    cmd.Parameters.Add("@nro_rese2", SqlDbType.Int).Value = elemento.vFil_nro_reserva2;
                }
                if (elemento.Fil_nro_rooming)
                {
                    w += rese ? " AND r.id_room IN (SELECT id_room FROM HOTEROOM WHERE nro_rooming BETWEEN @nro_room AND @nro_room2)" : " AND m.nro_rooming BETWEEN @nro_room AND @nro_room2";
                    cmd.Parameters.Add("@nro_room", SqlDbType.Int).Value = elemento.vFil_nro_rooming;
                    cmd.Parameters.Add("@nro_room2", SqlDbType.Int).Value = elemento.vFil_nro_rooming2;
                }
                // Entry and departure dates are the reservation's or the line's, not the list
                // header's.
                string fechas = rese ? "r" : "l";
                w += FoliosBD.FiltroFecha(cmd, fechas + ".fecha_ent", "f_ent", elemento.Fil_fecha_ent, 3, elemento.vFil_fecha_ent, elemento.vFil_fecha_ent2);
                w += FoliosBD.FiltroFecha(cmd, fechas + ".fecha_sal", "f_sal", elemento.Fil_fecha_sal, 3, elemento.vFil_fecha_sal, elemento.vFil_fecha_sal2);
                // The cancellation date exists only on reservations, so its flag is switched off
                // for lists by rese, which keeps the clause out of the line query.
                w += FoliosBD.FiltroFecha(cmd, "r.fecha_anulada", "f_anul", elemento.Fil_fecha_anul && rese, 3, elemento.vFil_fecha_anul, elemento.vFil_fecha_anul2);
                w += FoliosBD.FiltroFecha(cmd, rese ? "r.fecha_reserv" : "m.fecha_rooming", "f_rese", elemento.Fil_fecha_reserva, 3, elemento.vFil_fecha_reserva, elemento.vFil_fecha_reserva2);
                RoomingEntero(ref w, cmd, elemento.Fil_id_venta, cab + ".id_venta", elemento.vFil_id_venta, "@id_venta");
                // Agency and market come from the contract t, which j joins for both queries.
                RoomingEntero(ref w, cmd, elemento.Fil_id_agen, "t.id_agen", elemento.vFil_id_agen, "@id_agen");
                RoomingEntero(ref w, cmd, elemento.Fil_id_merc, "t.id_merc", elemento.vFil_id_merc, "@id_merc");
                RoomingEntero(ref w, cmd, elemento.Fil_id_cont, cab + ".id_cont", elemento.vFil_id_cont, "@id_cont");
                RoomingEntero(ref w, cmd, elemento.Fil_id_oper, cab + ".id_oper", elemento.vFil_id_oper, "@id_oper");
                RoomingEntero(ref w, cmd, elemento.Fil_id_origen, cab + ".id_origen", elemento.vFil_id_origen, "@id_origen");
                if (elemento.Fil_id_ralo)
                {
                    // On reservations the regime lives in the lines, so a reservation matches when
                    // any of its live lines has it.
                    w += rese ? " AND EXISTS (SELECT 1 FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0 AND x.id_ralo = @id_ralo)" : " AND l.id_ralo = @id_ralo";
                    cmd.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.vFil_id_ralo;
                }
                if (elemento.Fil_id_naci)
                {
                    w += rese ? " AND r.id_naci = @id_naci" : " AND EXISTS (SELECT 1 FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0 AND h.id_naci = @id_naci)";
                    cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.vFil_id_naci;
                }
                if (elemento.Fil_nombre)
                {
                    // A reservation matches by its guest name or the name it was booked under; a
                    // line matches by any of its live guests.
                    w += rese ? " AND (r.nombre LIKE @nombre OR r.nomb_reserv LIKE @nombre)" : " AND EXISTS (SELECT 1 FROM HOTEROON h WHERE h.id_rool = l.id_rool AND h.eliminado = 0 AND h.nombre LIKE @nombre)";
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 102).Value = "%" + elemento.vFil_nombre + "%";
                }
                RoomingTexto(ref w, cmd, elemento.Fil_observaciones, fechas + ".observaciones", elemento.vFil_observaciones);
                RoomingTexto(ref w, cmd, elemento.Fil_referencia, cab + ".referencia", elemento.vFil_referencia);

                // j joins contract, agency, origin, profile and operator on the header alias, so
                // it serves both queries. s names the joined columns the same way in both.
                string j = " LEFT JOIN HOTECONT t ON t.id_cont = " + cab + ".id_cont LEFT JOIN HOTEAGEN ag ON ag.id_agen = t.id_agen " +
                           " LEFT JOIN HOTEORIGEN o ON o.id_origen = " + cab + ".id_origen LEFT JOIN HOTECARDEX c ON c.id_cardex = " + cab + ".Id_Cardex2 " +
                           " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = " + cab + ".id_oper";
                string s = " t.contrato, ag.agencia, o.Desc_Origen AS origen, c.clave_cardex AS Perfil, op.nombre AS operador";
                // Reservations give r.* in number order. Lists give chosen header and line
                // columns, one row per line, ordered by list number and line.
                cmd.CommandText = rese
                    ? "SELECT r.*," + s + " FROM HOTERESE r" + j + w + " ORDER BY r.nro_reserva"
                    : "SELECT m.id_room, m.nro_rooming, m.referencia, m.id_cont, m.id_grup, m.id_origen, m.fecha_rooming, m.id_venta, m.id_oper, m.Id_Cardex2, " +
                      " l.id_rool, l.fecha_ent, l.fecha_sal, l.id_uhab, l.id_ralo, l.id_habi, l.precio, l.id_estado, l.observaciones, l.id_face, u.uso_hab, hb.habitacion," + s +
                      " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTEHABI hb ON hb.id_habi = l.id_habi" +
                      j + w + " ORDER BY m.nro_rooming, l.id_rool";
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Brings a cancelled (4) or no-show (8) reservation (tipo true) or the cancelled or no-show
        /// lines of a rooming list (tipo false) back to confirmada (2), under permission 1010; a
        /// reservation's cancellation date, operator and reason are cleared. Returns how many were
        /// brought back (0 when none was in those states), or -2147483647 when permission is refused.
        /// </summary>
        public static int RecuperarReserva(int id_elem, bool tipo, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // Only rows in state 4 or 8 change, so a reservation that is already
                        // confirmada is left alone and 0 is returned. All of a list's cancelled or
                        // no-show lines are brought back at once.
                        SqlCommand cmd = FoliosBD.Comando(tipo
                            ? "UPDATE HOTERESE SET id_estado = 2, fecha_anulada = '1900-01-01', oper_anulada = 0, motivo = '' WHERE id_rese = @id AND eliminado = 0 AND id_estado IN (4, 8)"
                            : "UPDATE HOTEROOL SET id_estado = 2 WHERE id_room = @id AND eliminado = 0 AND id_estado IN (4, 8)", "@id", id_elem);
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        ret = cmd.ExecuteNonQuery();
                        // The number is read for the log, falling back to the id when the row is
                        // missing.
                        DataTable t = FoliosBD.Tabla(FoliosBD.Comando(tipo ? "SELECT nro_reserva AS numero FROM HOTERESE WHERE id_rese = @id" : "SELECT nro_rooming AS numero FROM HOTEROOM WHERE id_room = @id", "@id", id_elem), MainLink, trans);
                        string nro = t.Rows.Count > 0 ? t.Rows[0]["numero"].ToString() : id_elem.ToString();
                        // The change is logged only when something changed, but the transaction
                        // commits in either case.
                        if (ret > 0)
                            External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Recuperar " + (tipo ? "Reserva" : "Rooming") + " [" + nro + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The history of the rooms: stays (HOTEFACE) whose guests have left (check_out), plus the
        /// cancelled check-ins with Fil_check_in_anul and the stays leaving on the hotel date with
        /// Fil_salidas_hotelera, with room, contract, agency, group, reservation and list numbers,
        /// currency, regime, use, operator, origin and first guest. Each Fil_ flag adds its criterion
        /// (ranges by day and by number; fecha_estancia keeps the stays that meet the range; nro_faca
        /// is the number of an invoice of the stay; id_care the profile a folio of the stay is billed
        /// to). Modo 1 orders by entry, any other by room. detallar_estancias adds the stays' guests as
        /// the second table.
        /// </summary>
        public static DataSet GetHISTHabitaciones(int Modo, HISTHabitacion elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // RoomingEstancias starts the WHERE and adds the hotel date parameters when
                // salidas is asked. All later filters append AND clauses to it.
                string w = RoomingEstancias(cmd, elemento.Fil_check_in_anul, elemento.Fil_salidas_hotelera, iden);
                if (elemento.Fil_id_habi)
                {
                    // Rooms are taken by id range, both ends included.
                    w += " AND f.id_habi BETWEEN @id_habi AND @id_habi2";
                    cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.vFil_id_habi;
                    cmd.Parameters.Add("@id_habi2", SqlDbType.Int).Value = elemento.vFil_id_habi2;
                }
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_ent", "f_ent", elemento.Fil_fecha_ent, 3, elemento.vFil_fecha_ent, elemento.vFil_fecha_ent2);
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_sal", "f_sal", elemento.Fil_fecha_sal, 3, elemento.vFil_fecha_sal, elemento.vFil_fecha_sal2);
                if (elemento.Fil_fecha_estancia)
                {
                    // A stay meets the range when it enters before the day after the range's end
                    // and leaves on or after its start. For 10 to 12 May, a stay of 8 to 10 May is
                    // kept and one of 13 to 15 May is not.
                    w += " AND f.fecha_ent < @f_est2 AND f.fecha_sal >= @f_est";
                    cmd.Parameters.Add("@f_est", SqlDbType.DateTime).Value = elemento.vFil_fecha_estancia.Date;
                    cmd.Parameters.Add("@f_est2", SqlDbType.DateTime).Value = elemento.vFil_fecha_estancia2.Date.AddDays(1);
                }
                RoomingEntero(ref w, cmd, elemento.Fil_id_agen, "t.id_agen", elemento.vFil_id_agen, "@id_agen");
                RoomingEntero(ref w, cmd, elemento.Fil_id_cont, "f.id_cont", elemento.vFil_id_cont, "@id_cont");
                RoomingEntero(ref w, cmd, elemento.Fil_id_merc, "t.id_merc", elemento.vFil_id_merc, "@id_merc");
                RoomingEntero(ref w, cmd, elemento.Fil_id_venta, "f.id_venta", elemento.vFil_id_venta, "@id_venta");
                // Reservation and list numbers filter through the LEFT JOINs r and m, so a stay
                // without a reservation fails the reservation number filter.
                RoomingEntero(ref w, cmd, elemento.Fil_nro_reserva, "r.nro_reserva", elemento.vFil_nro_reserva, "@nro_reserva");
                RoomingEntero(ref w, cmd, elemento.Fil_nro_rooming, "m.nro_rooming", elemento.vFil_nro_rooming, "@nro_rooming");
                RoomingEntero(ref w, cmd, elemento.Fil_id_ralo, "f.id_ralo", elemento.vFil_id_ralo, "@id_ralo");
                RoomingEntero(ref w, cmd, elemento.Fil_id_mone, "f.id_mone", elemento.vFil_id_mone, "@id_mone");
                RoomingEntero(ref w, cmd, elemento.Fil_id_thab, "hb.id_thab", elemento.vFil_id_thab, "@id_thab");
                RoomingEntero(ref w, cmd, elemento.Fil_id_oper, "f.id_oper", elemento.vFil_id_oper, "@id_oper");
                RoomingEntero(ref w, cmd, elemento.Fil_id_origen, "f.id_origen", elemento.vFil_id_origen, "@id_origen");
                if (elemento.Fil_vip)
                    w += elemento.vFil_vip ? " AND f.vip = 1" : " AND f.vip = 0";
                if (elemento.Fil_credito)
                    w += elemento.vFil_credito ? " AND f.credito = 1" : " AND f.credito = 0";
                RoomingTexto(ref w, cmd, elemento.Fil_referencia, "f.referencia", elemento.vFil_referencia);
                RoomingTexto(ref w, cmd, elemento.Fil_grupo, "g.desc_grup", elemento.vFil_grupo);
                RoomingTexto(ref w, cmd, elemento.Fil_observaciones, "f.observaciones", elemento.vFil_observaciones);
                RoomingTexto(ref w, cmd, elemento.Fil_nombre_reserv, "r.nomb_reserv", elemento.vFil_nombre_reserv);
                if (elemento.Fil_nro_faca)
                {
                    // Invoice numbers are searched only among the stay's own folios (folio_ext 0).
                    w += " AND EXISTS (SELECT 1 FROM HOTEHFAC x WHERE x.id_face = f.id_face AND x.folio_ext = 0 AND x.nro_factura = @nro_faca)";
                    cmd.Parameters.Add("@nro_faca", SqlDbType.Int).Value = elemento.vFil_nro_faca;
                }
                if (elemento.Fil_id_care)
                {
                    w += " AND EXISTS (SELECT 1 FROM HOTEFACT x WHERE x.id_face = f.id_face AND x.folio_ext = 0 AND x.eliminado = 0 AND x.id_cardex = @id_care)";
                    cmd.Parameters.Add("@id_care", SqlDbType.Int).Value = elemento.vFil_id_care;
                }
                // f ends with the WHERE, so the second statement can reuse the whole FROM and
                // filter to pick exactly the same stays.
                string f = " FROM HOTEFACE f LEFT JOIN HOTEHABI hb ON hb.id_habi = f.id_habi LEFT JOIN HOTECONT t ON t.id_cont = f.id_cont " +
                           " LEFT JOIN HOTEAGEN ag ON ag.id_agen = t.id_agen LEFT JOIN HOTEGRUP g ON g.id_grup = f.id_grup " +
                           " LEFT JOIN HOTERESE r ON r.id_rese = f.id_rese LEFT JOIN HOTEROOM m ON m.id_room = f.id_room " +
                           " LEFT JOIN SICLAMON mo ON mo.id_mone = f.id_mone LEFT JOIN HOTERALO a ON a.id_ralo = f.id_ralo " +
                           " LEFT JOIN HOTEUHAB u ON u.id_uhab = f.id_uhab LEFT JOIN HOTEORIGEN o ON o.id_origen = f.id_origen " +
                           " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = f.id_oper" + w;
                // huesped is the alphabetically first name among the stay's live guests, not
                // necessarily the first one registered.
                cmd.CommandText = "SELECT f.*, hb.habitacion, t.contrato, ag.agencia, g.desc_grup, r.nro_reserva, m.nro_rooming, mo.cod_mone, a.cod_ralo, u.uso_hab, " +
                                  " o.Desc_Origen AS origen, op.nombre AS operador, " +
                                  " (SELECT MIN(n.nombre) FROM HOTEFACN n WHERE n.id_face = f.id_face AND n.eliminado = 0) AS huesped" + f +
                                  (Modo == 1 ? " ORDER BY f.fecha_ent, hb.habitacion, f.id_face" : " ORDER BY hb.habitacion, f.fecha_ent, f.id_face");
                // The guests' query selects by the same stays in a subquery and runs in the same
                // batch, sharing every parameter. The DataSet receives it as the second table.
                if (elemento.detallar_estancias)
                    cmd.CommandText += "; SELECT n.* FROM HOTEFACN n WHERE n.eliminado = 0 AND n.id_face IN (SELECT f.id_face" + f + ") ORDER BY n.id_face, n.id_facn";
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// External folios (HOTETARJ) with the total and number of their closed folios; Modo 1 the
        /// live ones, 2 the deleted ones, any other all; by id_tarj range and holder name.
        /// </summary>
        public static DataTable GetHISTFoliosExternos(int Modo, HISTFolioExterno elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // Modo picks live, deleted or all external folios, as in GetHISTPrepagos.
                string w = Modo == 1 ? " WHERE t.eliminado = 0" : Modo == 2 ? " WHERE t.eliminado = 1" : " WHERE 1 = 1";
                if (elemento.Fil_id_tarj)
                {
                    w += " AND t.id_tarj BETWEEN @id_tarj AND @id_tarj2";
                    cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = elemento.vFil_id_tarj;
                    cmd.Parameters.Add("@id_tarj2", SqlDbType.Int).Value = elemento.vFil_id_tarj2;
                }
                RoomingTexto(ref w, cmd, elemento.Fil_nombre, "t.nombre_titular", elemento.vFil_nombre);
                // Closed folios of an external folio are the live HOTEHFAC rows with folio_ext 1
                // whose id_face holds the folio's id_tarj. The total is 0 when there are none.
                cmd.CommandText = "SELECT t.*, " +
                                  " (SELECT COUNT(*) FROM HOTEHFAC h WHERE h.id_face = t.id_tarj AND h.folio_ext = 1 AND h.eliminado = 0) AS folios_cerrados, " +
                                  " ISNULL((SELECT SUM(h.total) FROM HOTEHFAC h WHERE h.id_face = t.id_tarj AND h.folio_ext = 1 AND h.eliminado = 0), 0) AS total_facturado " +
                                  " FROM HOTETARJ t" + w + " ORDER BY t.num_tarj, t.id_tarj";
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The history of the guests (HOTEFACN) of the stays GetHISTHabitaciones takes (check_out,
        /// plus cancelled check-ins with Fil_ckin_anulado and the hotel date's departures with
        /// Fil_salidas_hotelera), with room, nationality, contract and profile key. id_carp is the
        /// guest's profile, pasaporte the document, genero the sexo flag; dates are the guest's, by day.
        /// Modo 1 orders by entry, any other by name.
        /// </summary>
        public static DataSet GetHISTClientes(int Modo, HISTCliente elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // Uses the same stays as the rooms' history, restricted to live guest rows. Guest
                // filters then refer to n and stay filters to f.
                string w = RoomingEstancias(cmd, elemento.Fil_ckin_anulado, elemento.Fil_salidas_hotelera, iden) + " AND n.eliminado = 0";
                RoomingTexto(ref w, cmd, elemento.Fil_nombre, "n.nombre", elemento.vFil_nombre);
                RoomingEntero(ref w, cmd, elemento.Fil_id_carp, "n.id_cardex", elemento.vFil_id_carp, "@id_carp");
                RoomingTexto(ref w, cmd, elemento.Fil_pasaporte, "n.dni_cif", elemento.vFil_pasaporte);
                RoomingEntero(ref w, cmd, elemento.Fil_id_naci, "n.id_naci", elemento.vFil_id_naci, "@id_naci");
                RoomingEntero(ref w, cmd, elemento.Fil_id_cont, "f.id_cont", elemento.vFil_id_cont, "@id_cont");
                w += FoliosBD.FiltroFecha(cmd, "n.fecha_ent", "f_ent", elemento.Fil_fecha_ent, 3, elemento.vFil_fecha_ent, elemento.vFil_fecha_ent2);
                w += FoliosBD.FiltroFecha(cmd, "n.fecha_sal", "f_sal", elemento.Fil_fecha_sal, 3, elemento.vFil_fecha_sal, elemento.vFil_fecha_sal2);
                if (elemento.Fil_adulto)
                    w += elemento.vFil_adulto ? " AND n.adulto = 1" : " AND n.adulto = 0";
                if (elemento.Fil_genero)
                    w += elemento.vFil_genero ? " AND n.sexo = 1" : " AND n.sexo = 0";
                // ckin_anulado marks the rows that come from a cancelled check-in, which appear
                // only with Fil_ckin_anulado.
                cmd.CommandText = "SELECT n.*, f.id_habi, hb.habitacion, na.nacionalidad, na.desc_nac, f.id_cont, t.contrato, c.clave_cardex, f.eliminado AS ckin_anulado " +
                                  " FROM HOTEFACN n INNER JOIN HOTEFACE f ON f.id_face = n.id_face LEFT JOIN HOTEHABI hb ON hb.id_habi = f.id_habi " +
                                  " LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci LEFT JOIN HOTECONT t ON t.id_cont = f.id_cont " +
                                  " LEFT JOIN HOTECARDEX c ON c.id_cardex = n.id_cardex" + w +
                                  (Modo == 1 ? " ORDER BY n.fecha_ent, n.nombre, n.id_facn" : " ORDER BY n.nombre, n.fecha_ent, n.id_facn");
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Repeat guests: the guests of stays not cancelled, grouped by the keys the flags choose among
        /// nombre, perfil (profile) and pasaporte (document; no flag groups by name), with their number
        /// of stays (estancias), first entry and last departure; only groups with at least
        /// vFil_estancias stays (2 without Fil_estancias). Dates keep the stays by day. Modo 1 orders by
        /// name, any other by most stays.
        /// </summary>
        public static DataSet GetHISTRepitentes(int Modo, HISTRepitente elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                string w = " WHERE f.eliminado = 0 AND n.eliminado = 0";
                string k = "";
                // Keys are collected as ", col" pieces. With no name, profile or document flag,
                // the name becomes the key, so the query always has at least one.
                if (elemento.Fil_nombre || (!elemento.Fil_perfil && !elemento.Fil_pasaporte))
                    k += ", n.nombre";
                if (elemento.Fil_perfil)
                {
                    k += ", n.id_cardex, c.clave_cardex";
                    // Grouping by profile leaves out guests without one; otherwise every guest
                    // with id_cardex 0 would fall into one group and count as a repeat.
                    w += " AND n.id_cardex <> 0";
                }
                if (elemento.Fil_pasaporte)
                {
                    k += ", n.dni_cif";
                    // Guests with no document are left out for the same reason: all of them would
                    // share the empty key.
                    w += " AND n.dni_cif <> ''";
                }
                // Drops the leading comma and space, so profile plus document gives "n.id_cardex,
                // c.clave_cardex, n.dni_cif". The same list is used in SELECT, GROUP BY and ORDER
                // BY. clave_cardex is grouped too because it is selected.
                k = k.Substring(2);
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_ent", "f_ent", elemento.Fil_fecha_ent, 3, elemento.vFil_fecha_ent, elemento.vFil_fecha_ent2);
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_sal", "f_sal", elemento.Fil_fecha_sal, 3, elemento.vFil_fecha_sal, elemento.vFil_fecha_sal2);
                // Stays count once each through COUNT(DISTINCT f.id_face), so two guests with the
                // same name in one room add a single stay. With the default of 2, a guest seen in
                // only one stay is left out.
                cmd.Parameters.Add("@estancias", SqlDbType.Int).Value = elemento.Fil_estancias ? elemento.vFil_estancias : 2;
                cmd.CommandText = "SELECT " + k + ", COUNT(DISTINCT f.id_face) AS estancias, MIN(f.fecha_ent) AS primera_entrada, MAX(f.fecha_sal) AS ultima_salida " +
                                  " FROM HOTEFACN n INNER JOIN HOTEFACE f ON f.id_face = n.id_face LEFT JOIN HOTECARDEX c ON c.id_cardex = n.id_cardex" + w +
                                  " GROUP BY " + k + " HAVING COUNT(DISTINCT f.id_face) >= @estancias" +
                                  (Modo == 1 ? " ORDER BY " + k : " ORDER BY estancias DESC, " + k);
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Charges moved between folios (HOTETRAS) from vFil_fecha to vFil_fecha2 (by day, always),
        /// with the charge's amount and concept, the origin and destination folio numbers
        /// (HOTEFACT.nro_cheque) and the operator; Fil_nro_folio keeps moves from or to a folio in the
        /// range, Fil_id_oper one operator. Modo 1 adds the totals per operator as the second table.
        /// </summary>
        public static DataSet GetHISTCHATCF(int Modo, HISTCHATCF elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // The dates are always filtered. The WHERE names @d_fecha and @h_fecha, and the
                // FiltroFecha call below is the only line that can add them, from the prefix fecha
                // and both values.
                string w = " WHERE s.fecha_oper >= @d_fecha AND s.fecha_oper < @h_fecha";
                FoliosBD.FiltroFecha(cmd, "fecha", true, 3, elemento.vFil_fecha, elemento.vFil_fecha2);
                if (elemento.Fil_nro_folio)
                {
                    // A move is kept when either its origin or its destination folio number falls
                    // in the range.
                    w += " AND (fo.nro_cheque BETWEEN @nro_folio AND @nro_folio2 OR fd.nro_cheque BETWEEN @nro_folio AND @nro_folio2)";
                    cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = elemento.vFil_nro_folio;
                    cmd.Parameters.Add("@nro_folio2", SqlDbType.Int).Value = elemento.vFil_nro_folio2;
                }
                RoomingEntero(ref w, cmd, elemento.Fil_id_oper, "s.id_oper", elemento.vFil_id_oper, "@id_oper");
                // Amount, currency and concept come from the moved charge line; the two HOTEFACT
                // joins give the folio before and the folio after.
                string f = " FROM HOTETRAS s LEFT JOIN HOTELINE l ON l.id_line = s.id_line LEFT JOIN HOTECON0 k ON k.id_con0 = l.id_con0 " +
                           " LEFT JOIN HOTEFACT fo ON fo.id_fact = s.id_fact_ori LEFT JOIN HOTEFACT fd ON fd.id_fact = s.id_fact_des " +
                           " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = s.id_oper" + w;
                cmd.CommandText = "SELECT s.*, l.importe, l.id_mone, l.id_con0, k.cod_con0, k.desc_con0, fo.nro_cheque AS folio_ori, fd.nro_cheque AS folio_des, " +
                                  " op.nombre AS operador" + f + " ORDER BY s.fecha_oper, s.id_tras";
                // Modo 1 adds the per-operator totals as a second statement over the same FROM and
                // WHERE, in the same batch.
                if (Modo == 1)
                    cmd.CommandText += "; SELECT s.id_oper, op.nombre AS operador, COUNT(*) AS cantidad, SUM(l.importe) AS importe" + f + " GROUP BY s.id_oper, op.nombre ORDER BY op.nombre";
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The room changes of the stays (HOTECAMB) with the rooms before and after, the stay's dates
        /// and contract, its first guest and the operator. The id_habi range takes either room; the
        /// stay's dates are by day; nombre looks in the stay's guests; ralo, dcto, mone and credito are
        /// the stay's.
        /// </summary>
        public static DataSet GetHISTModificaciones(int Modo, HISTModificacion elemento, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                string w = " WHERE 1 = 1";
                // Only the change date filters the change itself; most of the other filters look
                // at the stay joined as f.
                w += FoliosBD.FiltroFecha(cmd, "c.fecha_cambio", "f_cambio", elemento.Fil_fecha_cambio, 3, elemento.vFil_fecha_cambio, elemento.vFil_fecha_cambio2);
                if (elemento.Fil_id_habi)
                {
                    // The room range keeps a change when the room it left or the room it went to
                    // is in range.
                    w += " AND (c.id_habi_ori BETWEEN @id_habi AND @id_habi2 OR c.id_habi_des BETWEEN @id_habi AND @id_habi2)";
                    cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.vFil_id_habi;
                    cmd.Parameters.Add("@id_habi2", SqlDbType.Int).Value = elemento.vFil_id_habi2;
                }
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_ent", "f_ent", elemento.Fil_fecha_ent, 3, elemento.vFil_fecha_ent, elemento.vFil_fecha_ent2);
                w += FoliosBD.FiltroFecha(cmd, "f.fecha_sal", "f_sal", elemento.Fil_fecha_sal, 3, elemento.vFil_fecha_sal, elemento.vFil_fecha_sal2);
                RoomingEntero(ref w, cmd, elemento.Fil_id_cont, "f.id_cont", elemento.vFil_id_cont, "@id_cont");
                RoomingEntero(ref w, cmd, elemento.Fil_id_ralo, "f.id_ralo", elemento.vFil_id_ralo, "@id_ralo");
                RoomingEntero(ref w, cmd, elemento.Fil_id_dcto, "f.id_dcto", elemento.vFil_id_dcto, "@id_dcto");
                RoomingEntero(ref w, cmd, elemento.Fil_id_mone, "f.id_mone", elemento.vFil_id_mone, "@id_mone");
                RoomingEntero(ref w, cmd, elemento.Fil_id_oper, "c.id_oper", elemento.vFil_id_oper, "@id_oper");
                if (elemento.Fil_credito)
                    w += elemento.vFil_credito ? " AND f.credito = 1" : " AND f.credito = 0";
                if (elemento.Fil_nombre)
                {
                    w += " AND EXISTS (SELECT 1 FROM HOTEFACN n WHERE n.id_face = f.id_face AND n.eliminado = 0 AND n.nombre LIKE @nombre)";
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 102).Value = "%" + elemento.vFil_nombre + "%";
                }
                cmd.CommandText = "SELECT c.*, ho.habitacion AS habitacion_ori, hd.habitacion AS habitacion_des, f.fecha_ent, f.fecha_sal, f.id_cont, t.contrato, " +
                                  " (SELECT MIN(n.nombre) FROM HOTEFACN n WHERE n.id_face = f.id_face AND n.eliminado = 0) AS huesped, op.nombre AS operador " +
                                  " FROM HOTECAMB c INNER JOIN HOTEFACE f ON f.id_face = c.id_face LEFT JOIN HOTEHABI ho ON ho.id_habi = c.id_habi_ori " +
                                  " LEFT JOIN HOTEHABI hd ON hd.id_habi = c.id_habi_des LEFT JOIN HOTECONT t ON t.id_cont = f.id_cont " +
                                  " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = c.id_oper" + w +
                                  " ORDER BY c.fecha_cambio, c.id_camb";
                // Rows come in change-date order, with id_camb breaking ties between changes at
                // the same moment.
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Registros sin Perfiles
        /// <summary>
        /// What is registered without a profile: live reservations in solicitada, confirmada or en
        /// espera without a profile (Id_Cardex2 0), the guests of such rooming lines without one, and
        /// the guests of stays not cancelled without one, each table by its entry and departure dates
        /// (by day).
        /// </summary>
        public static DataSet RegistrosSinPerfiles(RegSinPerfFiltro elemento2, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // One WHERE per table: live reservations still to come, guests of live lines of
                // live lists still to come, and guests of stays not cancelled, each without a
                // profile.
                string[] w = new string[] { " WHERE r.eliminado = 0 AND r.id_estado IN (1, 2, 3) AND r.Id_Cardex2 = 0",
                                            " WHERE h.eliminado = 0 AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) AND h.id_cardex = 0",
                                            " WHERE n.eliminado = 0 AND f.eliminado = 0 AND n.id_cardex = 0" };
                // Each table has fecha_ent and fecha_sal on a different alias, r, l and n, so the
                // same date clauses are written three times, once per alias.
                string[] a = new string[] { "r", "l", "n" };
                // FiltroFecha here only adds the parameters, which the clauses below name @d_f_ent
                // and @h_f_ent. All three statements share them in one batch.
                if (elemento2.Fil_fecha_ent)
                    FoliosBD.FiltroFecha(cmd, "f_ent", true, 3, elemento2.vFil_fecha_ent, elemento2.vFil_fecha_ent2);
                if (elemento2.Fil_fecha_sal)
                    FoliosBD.FiltroFecha(cmd, "f_sal", true, 3, elemento2.vFil_fecha_sal, elemento2.vFil_fecha_sal2);
                for (int i = 0; i < 3; i++)
                {
                    if (elemento2.Fil_fecha_ent)
                        w[i] += " AND " + a[i] + ".fecha_ent >= @d_f_ent AND " + a[i] + ".fecha_ent < @h_f_ent";
                    if (elemento2.Fil_fecha_sal)
                        w[i] += " AND " + a[i] + ".fecha_sal >= @d_f_sal AND " + a[i] + ".fecha_sal < @h_f_sal";
                }
                cmd.CommandText = "SELECT r.id_rese, r.nro_reserva, r.nombre, r.nomb_reserv, r.fecha_ent, r.fecha_sal, r.id_estado, r.id_naci FROM HOTERESE r" + w[0] +
                                  " ORDER BY r.fecha_ent, r.nro_reserva; " +
                                  "SELECT h.id_roon, h.id_rool, m.id_room, m.nro_rooming, h.nombre, l.fecha_ent, l.fecha_sal, l.id_estado, h.id_naci FROM HOTEROON h " +
                                  " INNER JOIN HOTEROOL l ON l.id_rool = h.id_rool INNER JOIN HOTEROOM m ON m.id_room = l.id_room" + w[1] +
                                  " ORDER BY l.fecha_ent, m.nro_rooming, h.id_roon; " +
                                  "SELECT n.id_facn, n.id_face, n.nombre, n.fecha_ent, n.fecha_sal, n.id_naci, n.dni_cif, f.id_habi, hb.habitacion FROM HOTEFACN n " +
                                  " INNER JOIN HOTEFACE f ON f.id_face = n.id_face LEFT JOIN HOTEHABI hb ON hb.id_habi = f.id_habi" + w[2] +
                                  " ORDER BY n.fecha_ent, n.nombre, n.id_facn";
                // The three statements in one batch give the DataSet's three tables in this order.
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Rooming: auxiliares
        // The hotel date and the release days of the contract's period that holds the entry date.
        private const string RoomingReleaseSql =
            "SELECT " + FoliosBD.FechaHotelera + " AS fecha_hotelera, " +
            " (SELECT MAX(r.[release]) FROM HOTECREL r INNER JOIN HOTEPERI p ON p.id_peri = r.id_peri " +
            " WHERE r.id_cont = @id_cont AND p.fecha_desde <= @fecha_ent AND p.fecha_hasta >= @fecha_ent) AS dias";

        // The stays of the histories: checked out, plus the cancelled ones (anuladas) and those leaving
        // on the hotel date (salidas) when asked.
        private static string RoomingEstancias(SqlCommand cmd, bool anuladas, bool salidas, Identidad iden)
        {
            // The condition is wrapped in one pair of parentheses so the callers' later AND
            // clauses apply to all its alternatives. With neither option it reads ((f.eliminado =
            // 0 AND f.check_out = 1)).
            string w = " WHERE ((f.eliminado = 0 AND f.check_out = 1)" + (anuladas ? " OR f.eliminado = 1" : "");
            if (salidas)
            {
                // The hotel date comes from GetFechaHotelera and is used as a whole day, from its
                // midnight up to just before the next.
                DateTime hoy = GetFechaHotelera(iden).Date;
                w += " OR (f.eliminado = 0 AND f.fecha_sal >= @hotelera AND f.fecha_sal < @hotelera_2)";
                cmd.Parameters.Add("@hotelera", SqlDbType.DateTime).Value = hoy;
                cmd.Parameters.Add("@hotelera_2", SqlDbType.DateTime).Value = hoy.AddDays(1);
            }
            return w + ")";
        }

        private static void RoomingTexto(ref string w, SqlCommand cmd, bool fil, string col, string valor)
        {
            if (!fil)
                return;
            // The parameter is named after the column with the dot replaced, so d.doc_pa becomes
            // @d_doc_pa. Every text goes with size 102 and % on both sides, and two calls on the
            // same column in one command would add the same name twice.
            w += " AND " + col + " LIKE @" + col.Replace(".", "_");
            cmd.Parameters.Add("@" + col.Replace(".", "_"), SqlDbType.VarChar, 102).Value = "%" + valor + "%";
        }

        private static void RoomingEntero(ref string w, SqlCommand cmd, bool fil, string col, int valor, string p)
        {
            if (!fil)
                return;
            // The caller gives the parameter name because the names taken from aliased columns
            // could clash. When fil is false nothing is added.
            w += " AND " + col + " = " + p;
            cmd.Parameters.Add(p, SqlDbType.Int).Value = valor;
        }

        private static void RoomingCargo(SqlCommand cmd, int id, int id_rool, int id_serv, DateTime fecha_desde, DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado)
        {
            // Binds the parameters both charge tables share; @id is used only in the UPDATEs'
            // WHERE.
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id;
            cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = id_rool;
            cmd.Parameters.Add("@id_serv", SqlDbType.Int).Value = id_serv;
            cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = fecha_desde;
            cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = fecha_hasta;
            cmd.Parameters.Add("@cantidad", SqlDbType.SmallInt).Value = cantidad;
            cmd.Parameters.Add("@precio", SqlDbType.Float).Value = precio;
            cmd.Parameters.Add("@Id_Ralo", SqlDbType.Int).Value = Id_Ralo;
            cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = eliminado;
        }

        // Saves a row of a list's guests, charges or terms under permission 1010: an INSERT when id is
        // 0 (returns the new id), else an UPDATE (returns id); -2147483647 when refused.
        private static int RoomingGuardar(SqlCommand cmd, int id, bool eliminado, string texto, Identidad iden)
        {
            // FoliosBD.Escribir takes the permission code and hands the body a connection and a
            // transaction, and its result becomes ret. The body writes the row and its log entry
            // on them.
            int ret = FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
            {
                int nuevo = id;
                // An UPDATE returns the id it was given, whether or not a row matched.
                if (id == 0)
                    nuevo = FoliosBD.Id(cmd, MainLink, trans);
                else
                    FoliosBD.Tabla(cmd, MainLink, trans);

                string AccAction = eliminado ? "Eliminar" : id == 0 ? "Crear" : "Editar";
                // Every one of these rows is logged under the operative code, as PutRooming logs
                // its lists.
                External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " " + texto, MainLink, trans, iden);
                return nuevo;
            });
            // The sentinel also records the user error in Memoria.Error, as the Put methods with
            // their own transaction do when Release is 0.
            if (ret == -2147483647)
                Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
            return ret;
        }

        // A row of PutRooming's detalle as a line; missing columns keep the line's defaults (state 1).
        private static RoomingDetalle RoomingLinea(DataRow dr)
        {
            DataColumnCollection c = dr.Table.Columns;
            // hay is true only when the column exists and holds a non-empty value, so a missing
            // column, a DBNull or an empty cell all keep the line's default.
            Func<string, bool> hay = n => c.Contains(n) && dr[n] != DBNull.Value && dr[n].ToString() != "";
            RoomingDetalle d = new RoomingDetalle();
            // State 1 is set before reading, so a row without id_estado is saved as a new request.
            d.id_estado = 1;
            // An empty or missing id_rool leaves 0, so the line is added rather than updated.
            if (hay("id_rool")) d.id_rool = Convert.ToInt32(dr["id_rool"]);
            if (hay("fecha_ent")) d.fecha_ent = Convert.ToDateTime(dr["fecha_ent"]);
            if (hay("fecha_sal")) d.fecha_sal = Convert.ToDateTime(dr["fecha_sal"]);
            // Room use, regime and flights convert to Int16. A value over 32767 makes Convert
            // throw an OverflowException, and the caller's catch turns that into a rollback.
            if (hay("id_uhab")) d.id_uhab = Convert.ToInt16(dr["id_uhab"]);
            if (hay("id_ralo")) d.id_ralo = Convert.ToInt16(dr["id_ralo"]);
            if (hay("id_habi")) d.id_habi = Convert.ToInt32(dr["id_habi"]);
            if (hay("precio")) d.precio = Convert.ToDouble(dr["precio"]);
            if (hay("id_estado")) d.id_estado = Convert.ToInt16(dr["id_estado"]);
            if (hay("id_vuelsal")) d.id_vuelsal = Convert.ToInt16(dr["id_vuelsal"]);
            if (hay("id_vuelent")) d.id_vuelent = Convert.ToInt16(dr["id_vuelent"]);
            if (hay("observaciones")) d.observaciones = dr["observaciones"].ToString();
            if (hay("referencia")) d.referencia = dr["referencia"].ToString();
            if (hay("id_face")) d.id_face = Convert.ToInt32(dr["id_face"]);
            if (hay("eliminado")) d.eliminado = Convert.ToBoolean(dr["eliminado"]);
            return d;
        }

        // Checks and saves one line inside the caller's transaction: -1 (unless forzar) when its room is
        // taken on those nights by another live rooming or reservation line, or when a night would ask
        // for more rooms of its type than there are (solicitadas and confirmadas); -2 when a new line
        // enters within the contract's release days (unless forzar_release); else the line's id.
        private static int RoomingGuardarLinea(RoomingDetalle d, int id_cont, bool forzar, bool forzar_release, bool actualiza_tari, SqlConnection conn, SqlTransaction tran)
        {
            // ocupa is true for a live line in state 1, 2, 3 or 5. Other states and deleted lines
            // skip the room and release checks.
            bool ocupa = !d.eliminado && (d.id_estado == 1 || d.id_estado == 2 || d.id_estado == 3 || d.id_estado == 5);
            if (!forzar && ocupa && d.id_habi != 0)
            {
                // Two stays clash when each starts before the other ends, so a departure and an
                // arrival on the same day don't clash: a line of 10 to 13 May against one of 13 to
                // 15 May gives 13 < 13, which is false. The line itself is excluded by id_rool,
                // and reservation lines are compared using their reservation's dates.
                SqlCommand cmd = new SqlCommand("SELECT (SELECT COUNT(*) FROM HOTEROOL WHERE id_habi = @id_habi AND id_rool <> @id_rool AND eliminado = 0 " +
                                                " AND id_estado IN (1, 2, 3, 5) AND fecha_ent < @fecha_sal AND fecha_sal > @fecha_ent) + " +
                                                " (SELECT COUNT(*) FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE l.id_habi = @id_habi " +
                                                " AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3, 5) AND r.fecha_ent < @fecha_sal AND r.fecha_sal > @fecha_ent) AS Total");
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = d.id_habi;
                cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = d.id_rool;
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = d.fecha_ent;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = d.fecha_sal;
                // Any clash at all, in rooming lines or reservation lines, rejects the line.
                if (int.Parse(FoliosBD.Tabla(cmd, conn, tran).Rows[0]["Total"].ToString()) > 0)
                    return -1;
            }
            // Overbooking is checked only for solicitadas (1) and confirmadas (2) that have a room
            // use, and it runs even when a room is already assigned.
            if (!forzar && !d.eliminado && (d.id_estado == 1 || d.id_estado == 2) && d.id_uhab != 0)
            {
                // Nights run from the entry day up to before the departure day, so 10 to 13 May
                // checks 10, 11 and 12; equal dates check no night. The first night found
                // overbooked stops the check.
                for (DateTime noche = d.fecha_ent.Date; noche < d.fecha_sal.Date; noche = noche.AddDays(1))
                {
                    if (ReseSobreventaNoche(d.id_uhab, d.id_rool, 1, noche, conn, tran))
                        return -1;
                }
            }
            // Release applies only to new lines, so an edit is never rejected for it.
            if (!forzar_release && ocupa && d.id_rool == 0)
            {
                SqlCommand cmd = new SqlCommand(RoomingReleaseSql);
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = d.fecha_ent.Date;
                DataTable t = FoliosBD.Tabla(cmd, conn, tran);
                // Days ahead is the entry date minus the hotel date. With hotel date 1 June and
                // entry 4 June that is 3, and a release of 7 returns -2 because 3 < 7; entry 8
                // June gives 7 and passes. When no period holds the entry date, dias is NULL and
                // the check is skipped.
                if (t.Rows.Count > 0 && t.Rows[0]["dias"] != DBNull.Value && (d.fecha_ent.Date - DateTime.Parse(t.Rows[0]["fecha_hotelera"].ToString()).Date).Days < int.Parse(t.Rows[0]["dias"].ToString()))
                    return -2;
            }
            if (actualiza_tari) // GetRoomingPrecio's price (a float), read in this transaction
                d.precio = (float)ReservaPrecio(id_cont, d.id_uhab, d.fecha_ent, d.fecha_sal, conn, tran);

            // Every check comes before this write, so a rejected line writes nothing. Earlier
            // lines of the same call are undone by the caller's rollback.
            SqlCommand c = new SqlCommand(d.id_rool == 0
                ? "INSERT INTO HOTEROOL (id_room, fecha_ent, fecha_sal, id_uhab, id_ralo, id_habi, precio, id_estado, id_vuelsal, observaciones, referencia, id_vuelent, id_face, eliminado) " +
                  " VALUES (@id_room, @fecha_ent, @fecha_sal, @id_uhab, @id_ralo, @id_habi, @precio, @id_estado, @id_vuelsal, @observaciones, @referencia, @id_vuelent, @id_face, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                : "UPDATE HOTEROOL SET id_room = @id_room, fecha_ent = @fecha_ent, fecha_sal = @fecha_sal, id_uhab = @id_uhab, id_ralo = @id_ralo, id_habi = @id_habi, " +
                  " precio = @precio, id_estado = @id_estado, id_vuelsal = @id_vuelsal, observaciones = @observaciones, referencia = @referencia, " +
                  " id_vuelent = @id_vuelent, id_face = @id_face, eliminado = @eliminado WHERE id_rool = @id_rool");
            c.Parameters.Add("@id_rool", SqlDbType.Int).Value = d.id_rool;
            c.Parameters.Add("@id_room", SqlDbType.Int).Value = d.id_room;
            c.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = d.fecha_ent;
            c.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = d.fecha_sal;
            c.Parameters.Add("@id_uhab", SqlDbType.SmallInt).Value = d.id_uhab;
            c.Parameters.Add("@id_ralo", SqlDbType.SmallInt).Value = d.id_ralo;
            c.Parameters.Add("@id_habi", SqlDbType.Int).Value = d.id_habi;
            c.Parameters.Add("@precio", SqlDbType.Float).Value = d.precio;
            c.Parameters.Add("@id_estado", SqlDbType.SmallInt).Value = d.id_estado;
            c.Parameters.Add("@id_vuelsal", SqlDbType.SmallInt).Value = d.id_vuelsal;
            c.Parameters.Add("@observaciones", SqlDbType.VarChar, 255).Value = d.observaciones ?? "";
            c.Parameters.Add("@referencia", SqlDbType.VarChar, 30).Value = d.referencia ?? "";
            c.Parameters.Add("@id_vuelent", SqlDbType.SmallInt).Value = d.id_vuelent;
            c.Parameters.Add("@id_face", SqlDbType.Int).Value = d.id_face;
            c.Parameters.Add("@eliminado", SqlDbType.Bit).Value = d.eliminado;
            // A new line returns its identity; an edit returns its own id.
            if (d.id_rool == 0)
                return FoliosBD.Id(c, conn, tran);
            FoliosBD.Tabla(c, conn, tran);
            return d.id_rool;
        }
        #endregion
    }
}
