-- The tables the code reads, in the depository (NSDL) database.
CREATE TABLE tblclmast (
    nFirmnumber   integer     NOT NULL,
    cLdClientCode varchar(20) NOT NULL,
    cClientBoid   varchar(16) NOT NULL,
    PRIMARY KEY (nFirmnumber, cLdClientCode)
);
