using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


[assembly: Guid("4AF07CC5-978E-40DA-B131-4F862E860AE1")]

namespace GarnoNix
{
    /*The symbologies supported by Mw6Barcode*/
    public enum enumSymbology
    {
        syCodaBar,
        syCode11,
        syCode128,
        syCode39,
        syCode39Ext,
        syCode93,
        syEAN128,
        syEAN13,
        syEAN8,
        syInterleaved25,
        syISBN,
        syJAN13,
        syJAN8,
        syMAT25,
        syMSI,
        syPLANET,
        syPOSTNET,
        sySSCC18,
        sySCC14,
        syUPCA,
        syUPCE,
    }

    /*The values supported by the SupplementConstruction property.*/
    public enum enumSupplement
    {
        spNone,
        /*Supplement 2 Construction*/
        spSupplement2,
        /*Supplement 5 Construction*/
        spSupplement5,
    }

    /*The values supported by the UPCESystem property*/
    public enum enumUPCESystem
    {
        /*UPC-E System 0*/
        ustSystem0,
        /*UPC-E System 1*/
        ustSystem1,
    }

    /*The values supported by the BorderStyle property.*/
    public enum enumBorderStyle
    {
        bsNoBorder,
        bsDashBorder,
        bsSolidBorder,
    }

    /*The values of orientation supported by MW6Barcode*/
    public enum enumOrientation
    {
        or0,
        or90,
        or180,
        or270,
    }

    /*The start and stop characters supported by Codabar.*/
    public enum enumCodaBarChar
    {
        /*character A*/
        cbc_A,
        /*character B*/
        cbc_B,
        /*character C*/
        cbc_C,
        /*character D*/
        cbc_D,
    }
}
