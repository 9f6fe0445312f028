-- Hotel database (seven_hotel), area F3: the tables of other areas that F3's queries read (rooming
-- lists, prices, histories, client search), created here only when their owner's file has not made
-- them, each as its owner wrote it. Settings (hotel_1_*) and F2 load before this file, so their
-- definitions win. F4 (stays) and F5 (folios, prepayments) load after it and create their tables
-- without IF NOT EXISTS: their part below goes (or this whole file, once every owner is in) when
-- their files are merged.

-- S1: currencies, nationalities, regimes, room uses, rooms.

-- S2: companies, billing services, agency services, prepayment links.

-- S3: contracts, the periods of the seasons, a contract's night prices per room use and period,
-- its release days per period.

-- F2: reservations, their lines and payment terms, groups.

-- F4 (loads after this file): stays and their guests, origins, room changes.

-- F5 (loads after this file): external folios, folios, folio lines, charges moved between folios,
-- closed folios, prepayments.

