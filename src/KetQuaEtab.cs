using System.Collections.Generic;

namespace TaltaVel
{
    // Holders for what frm_main reads from ETABS. Their fields are public because the readers pass
    // them by ref to the ETABS API, and each field has the type of the API argument it receives.

    /// <summary>Story table from Story.GetStories.</summary>
    public class ArrStoryEtab
    {
        public int NumberStories;
        public string[] StoryNames;
        public double[] StoryElevations;
        public double[] StoryHeights;
        public bool[] IsMasterStory;
        public string[] SimilarToStory;
        public bool[] SpliceAbove;
        public double[] SpliceHeight;
    }

    /// <summary>One kept frame with one force result per case and per combination.</summary>
    public class ArrDsNoiLucThanh
    {
        public string TenLabel;
        public string TenUnique;
        public string TenTang;
        public List<ArrThongSoNoiLucThanhEtab> NoiLucCase = new List<ArrThongSoNoiLucThanhEtab>();
        public List<ArrThongSoNoiLucThanhEtab> NoiLucCombo = new List<ArrThongSoNoiLucThanhEtab>();
    }

    /// <summary>One Results.FrameForce call for one frame and one load.</summary>
    public class ArrThongSoNoiLucThanhEtab
    {
        public string TenTruongHopTai;
        public int NumberResults;
        public string[] Obj;
        public double[] ObjSta;
        public string[] Elm;
        public double[] ElmSta;
        public string[] LoadCase;
        public string[] StepType;
        public double[] StepNum;
        public double[] P;
        public double[] V2;
        public double[] V3;
        public double[] T;
        public double[] M2;
        public double[] M3;
    }

    /// <summary>Pier or spandrel force results, one item per case and per combination.</summary>
    public class ArrDsNoiLucPierSpandrel
    {
        public List<ArrThongSoNoiLucPierSpandrelEtab> NoiLucCase = new List<ArrThongSoNoiLucPierSpandrelEtab>();
        public List<ArrThongSoNoiLucPierSpandrelEtab> NoiLucCombo = new List<ArrThongSoNoiLucPierSpandrelEtab>();
    }

    /// <summary>One Results.PierForce or Results.SpandrelForce call.</summary>
    public class ArrThongSoNoiLucPierSpandrelEtab
    {
        public int NumberResults;
        public string[] StoryNames;
        public string[] PierSpandrelName;
        public string[] LoadCase;
        public string[] Location;
        public double[] P;
        public double[] V2;
        public double[] V3;
        public double[] T;
        public double[] M2;
        public double[] M3;
    }

    /// <summary>A story and the pier or spandrel names found on it.</summary>
    public class ArrDsStoryPier
    {
        public string TenTang;
        public List<string> TenPier = new List<string>();
    }

    /// <summary>Concrete design summaries of beams (and braces) and of columns.</summary>
    public class ArrDesignEtab
    {
        public List<ArrDesignDamEtab> DsDesignDam = new List<ArrDesignDamEtab>();
        public List<ArrDesignCotEtab> DsDesignCot = new List<ArrDesignCotEtab>();
    }

    public class ArrDesignDamEtab
    {
        public string Tenlable;
        public string Tentang;
        public string TenUnique;
        public string PropName;
        public ThongSoDesignBeam TSdesignBeam = new ThongSoDesignBeam();
    }

    public class ArrDesignCotEtab
    {
        public string Tenlable;
        public string Tentang;
        public string TenUnique;
        public string PropName;
        public ThongSoDesignColumn TSdesignColumn = new ThongSoDesignColumn();
    }

    /// <summary>One DesignConcrete.GetSummaryResultsBeam call.</summary>
    public class ThongSoDesignBeam
    {
        public string Name;
        public int NumberItems;
        public string[] FrameName;
        public double[] Location;
        public string[] TopCombo;
        public double[] TopArea;
        public string[] BotCombo;
        public double[] BotArea;
        public string[] VMajorCombo;
        public double[] VMajorArea;
        public string[] TLCombo;
        public double[] TLArea;
        public string[] TTCombo;
        public double[] TTArea;
        public string[] ErrorSummary;
        public string[] WarningSummary;
    }

    /// <summary>One DesignConcrete.GetSummaryResultsColumn call.</summary>
    public class ThongSoDesignColumn
    {
        public string Name;
        public int NumberItems;
        public string[] FrameName;
        public int[] MyOption;
        public double[] Location;
        public string[] PMMCombo;
        public double[] PMMArea;
        public double[] PMMRatio;
        public string[] VMajorCombo;
        public double[] AVMajor;
        public string[] VMinorCombo;
        public double[] AVMinor;
        public string[] ErrorSummary;
        public string[] WarningSummary;
    }

    /// <summary>A support joint and its reactions, one item per case and per combination.</summary>
    public class luunutphanluc
    {
        public string tennut;
        public string tenlable;
        public string tenstory;
        public List<ThongSoBaseReaction> plnutcase = new List<ThongSoBaseReaction>();
        public List<ThongSoBaseReaction> plnutcomb = new List<ThongSoBaseReaction>();
    }

    /// <summary>One Results.JointReact call.</summary>
    public class ThongSoBaseReaction
    {
        public int NumberResults;
        public string[] Obj;
        public string[] Elm;
        public string[] LoadCase;
        public string[] StepType;
        public double[] StepNum;
        public double[] F1;
        public double[] F2;
        public double[] F3;
        public double[] M1;
        public double[] M2;
        public double[] M3;
    }

    /// <summary>One Results.StoryDrifts call.</summary>
    public class bangStorydriff
    {
        public int NumberResults;
        public string[] Story;
        public string[] LoadCase;
        public string[] StepType;
        public double[] StepNum;
        public string[] Direction;
        public double[] Drift;
        public string[] Label;
        public double[] X;
        public double[] Y;
        public double[] Z;
    }
}
