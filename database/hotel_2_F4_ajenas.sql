-- Hotel database (seven_hotel), area F4: the tables of other areas that F4's queries read, created
-- here only when their owner's file has not made them, each as its owner wrote it (F7's night
-- audits, not written yet, with the columns F4 reads). Settings (hotel_1_*), F1, F2 and F3 load
-- before this file, so their definitions win; F7 loads after it: its part goes (or this whole file,
-- once every owner is in) when its file is merged.

-- F7 (loads after this file): the night audits run, one per hotel date closed.
CREATE TABLE IF NOT EXISTS HOTEZEJE (
    id_zeje         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    fecha_hotelera  DATETIME NOT NULL,
    fecha           DATETIME NOT NULL,
    id_oper         INT NOT NULL DEFAULT 0
);
