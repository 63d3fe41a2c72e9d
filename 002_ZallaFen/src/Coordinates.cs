/*
 * Models a geographic point with optional address fields, computes distance and bearing between
 * points, and uses those distances to search for a short order in which to visit many points.
 * GeoTour holds one ordering and keeps its Distance as the sum of its leg lengths, recomputed
 * after each shuffle. GeoTourFinder starts from either the given order or a copy sorted by
 * latitude then longitude, tries Iterations random reorderings and keeps the shortest. A tour can
 * also be written with display settings into a pipe-delimited file, and GeoCoordinates round-trips
 * its fields through ParamString. GetQuery builds SQL that applies the same distance formula to
 * every row of tblCities.
 */
using System;
using System.Collections.Generic;

namespace ZallaFen
{
    /// <summary>
    /// This class represents a set of coordinates defined by 
    /// latitude and longitude variables
    /// </summary>
    public class GeoCoordinates
    {
        /// <summary>
        /// Coordinates are decimal degrees, as the π/180 conversions below show; ToString and
        /// ToShortString also treat 0.0 as "not set" and leave it out.
        /// </summary>
        private double dblLongitude = 0.0;
        private double dblLatitude = 0.0;
        private string msCity;
        private string msZip;
        private string msState;
        private string msStreet;
        /// <summary>
        /// Tooltip starts empty rather than null, and IsChecked defaults to true;
        /// FillFromParamString keeps that default when no Checked value is stored.
        /// </summary>
        private string msTooltip = "";
        private bool mbChecked = true;

        /// <summary>
        /// Leaves both coordinates at 0.0 and every address field except Tooltip null.
        /// </summary>
        public GeoCoordinates()
        { }

        /// <summary>
        /// Constructor receives latitude and longitude values passed.
        /// </summary>
        /// <param name="Latitude"></param>
        /// <param name="Longitude"></param>
        public GeoCoordinates(double Latitude, double Longitude)
        {
            this.dblLongitude = Longitude;
            this.dblLatitude = Latitude;
        }
        public GeoCoordinates(double Latitude, double Longitude, string City, string Zip)
        {
            this.dblLongitude = Longitude;
            this.dblLatitude = Latitude;
            this.msCity = City;
            this.msZip = Zip;
        }
        public GeoCoordinates(double Latitude, double Longitude, string City, string Zip, string Street)
        {
            this.dblLongitude = Longitude;
            this.dblLatitude = Latitude;
            this.msCity = City;
            this.msZip = Zip;
            this.msStreet = Street;
        }

        /// <summary>
        /// Builds the point from stored key/value pairs; FillFromParamString decides which keys are
        /// read.
        /// </summary>
        public GeoCoordinates(ParamString ps)
        {
            this.FillFromParamString(ps);
        } 
        /// <summary>
        /// Property Longitude - double
        /// </summary>
        public double Longitude
        {
            get { return dblLongitude; }
            set
            {
                    dblLongitude = value;
            }
        }


        /// <summary>
        /// Property Latitude - double
        /// </summary>
        public double Latitude
        {
            get { return dblLatitude; }
            set
            {
                    dblLatitude = value;
            }
        }
        public string City
        {
            get { return msCity; }
            set
            {
                msCity = value;
            }
        }
        public string Zip
        {
            get { return msZip; }
            set
            {
                msZip = value;
            }
        }
        public string Street
        {
            get { return msStreet; }
            set
            {
                msStreet = value;
            }
        }
        public string State
        {
            get { return msState; }
            set
            {
                msState = value;
            }
        }
        public string Tooltip
        {
            get { return msTooltip; }
            set
            {
                msTooltip = value;
            }
        }
        public bool IsChecked
        {
            get { return mbChecked; }
            set 
            {
                mbChecked = value;
            }
        }

        //
        // Functions to compute the distance between
        // two coordinates and the heading and bearings.
        //



        public static double GetDistance(double latitude1, double longitude1,
            double latitude2, double longitude2)
        {
            // Stays 0.0 if any step below throws, so callers get zero instead of an exception.
            double rad = 0.0;
            try
            {
                // get latitude and longitude in radians
                double lat1rad = latitude1 * (Math.PI / 180.00);
                double long1rad = longitude1 * (Math.PI / 180.00);
                double lat2rad = latitude2 * (Math.PI / 180.00);
                // Already the longitude difference in radians, not the second longitude itself.
                double long2rad = (longitude2 * (Math.PI / 180.00)) - long1rad;

                // compute resulting distance apply to calculation
                double d3 = Math.Pow(Math.Sin((lat2rad - lat1rad) / 2.00), 2.00)
                    + Math.Cos(lat1rad) * Math.Cos(lat2rad) * Math.Pow(Math.Sin(long2rad / 2.00), 2.00);

                // Haversine formula: d3 is the squared half-chord and 2·atan2(√d3, √(1−d3)) the
                // central angle. Example (0,0) to (0,1): d3 = sin²(0.5°) ≈ 7.615e-5, angle ≈
                // 0.017453 rad, × 6376500 ≈ 111290, then /1000 and rounding to two decimals give
                // 111.29.
                rad = Math.Round((2.00 * 6376500.00 *
                            (Math.Atan2(Math.Sqrt(d3), Math.Sqrt(1.00 - d3))) / 1000.00), 2);

            }
            catch (Exception)
            {
            }


            return rad;
        }

        public static double GetDistance(GeoCoordinates place1, GeoCoordinates place2)
        {
            return GetDistance(place1.Latitude, place1.Longitude, place2.Latitude, place2.Longitude);
        }


        public static double GetBearing(GeoCoordinates place1, GeoCoordinates place2)
        {
            return GetBearing(place1.Latitude, place1.Longitude, place2.Latitude, place2.Longitude);
        }

        /// <summary>
        /// Returns the rhumb-line (constant heading) bearing in degrees from 0 up to but not
        /// including 360, with 0 north and 90 east. y is the difference of Mercator-projected
        /// latitudes, ln(tan(φ/2 + π/4)). Example (0,0) to (0,1): y = ln(1/1) = 0 and dLon &gt; 0,
        /// so atan2(dLon, 0) = π/2, giving 90.
        /// </summary>
        public static double GetBearing(double latitude1, double longitude1,
            double latitude2, double longitude2)
        {
            double dLon = ToRad(longitude2 - longitude1);
            double y = Math.Log(Math.Tan(ToRad(latitude2) / 2 + Math.PI / 4) / Math.Tan(ToRad(latitude1) / 2 + Math.PI / 4));

            // Takes the shorter way across the ±180° meridian. Example: longitude 170 to −170
            // gives dLon = −340° in radians; its size exceeds π, so it becomes 2π + dLon = 20°,
            // heading east.
            if (Math.Abs(dLon) > Math.PI)
                dLon = dLon > 0 ? -(2 * Math.PI - dLon) : (2 * Math.PI + dLon);
            return ToBearing(Math.Atan2(dLon, y));
        }



        private static double ToRad(double degrees)
        {
            return degrees * (Math.PI / 180);
        }

        private static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }


        /// <summary>
        /// Example: an atan2 result of −π/2 is −90°, and (−90 + 360) % 360 = 270.
        /// </summary>
        private static double ToBearing(double radians)
        {
            // convert radians to degrees (as bearing: 0...360)
            return (ToDegrees(radians) + 360) % 360;
        }

        /// <summary>
        /// Returns SQL that gives each tblCities row a Distance column: the same haversine distance
        /// in kilometres, rounded to two decimals, as GetDistance to the given point. Each nested
        /// SELECT adds derived columns (d1, num1, d2, then num2, d3, Y and X, ArcTan2) because an
        /// alias cannot be used in the select list that defines it. The point is inlined as
        /// literals, with a comma decimal separator from the current culture turned into a point.
        /// </summary>
        public static string GetQuery(double latitude1, double longitude1)
        {

            // get latitude and longitude in radians
            return // distance calculation
                "SELECT Country, City, Zip, State, Longitude, Latitude, ROUND((6376500.0 * (2.0 * ArcTan2)) / 1000.0, 2) AS Distance FROM " +// should calculate Y * 6,376,500 meters / 1000 km
                // sub query arctan2 but cannot use that name -> Y/X + arcTan2 code
                "(SELECT BQ5.*,IIF(X=0, 1.5707963267949 * sgn(y)," + // cannot use Atan2 fix it with this code taken from help
                "IIF(x>0, ATN((Y/X)), IIF(y=0, ATN((Y/X)) + 3.14159265358979 * sgn(Y) + 3.14159265358979, " +
                "ATN((Y/X)) + 3.14159265358979 * sgn(Y)))) AS ArcTan2 FROM " +
                // get distance squared
                "(SELECT BQ4.*, Sqr(d3) AS Y, SQR(1.0 - d3) AS X FROM " +//take the sqrt of the distance unsquared 1.0 due to outcome of 1 or 0
                // calcuate distance squared using given latitude and radians
                "(SELECT BQ3.*, (SIN((d2 -d1) / 2.0))^2.0  + COS(d1)* COS(d2) * (SIN(num2/ 2.0) ^2.0) AS d3  FROM " +
                // calcluate longitude in radians
                "(Select BQ2.*, Longitude * (3.14159265358979 / 180.00) - num1 AS num2 FROM " +//  Bearing Query: constant pi/180.0 = 3.14159265358979 
                // radians longitude
                "(SELECT BQ1.*, LatDestination * (3.14159265358979 / 180.00) AS  d1, " +
                "LongDestination * (3.14159265358979 / 180.00) AS num1," +
                "Latitude  * (3.14159265358979 / 180.00) AS d2 FROM " +
                "(SELECT ID, Country, City, Zip, State, Longitude, Latitude, " +
                latitude1.ToString().Replace(",", ".") + " AS LatDestination, " +
                longitude1.ToString().Replace(",", ".") + " AS LongDestination FROM tblCities) AS BQ1) AS BQ2) AS BQ3) AS BQ4) AS BQ5) AS BQ6";

                
        }

        /// <summary>
        /// Only the coordinates are used; address fields do not affect the query.
        /// </summary>
        public static string GetQuery(GeoCoordinates place1)
        {
            return GetQuery(place1.Latitude, place1.Longitude);
        }

        /// <summary>
        /// Wraps the target in a temporary point so the static formula is reused, with this
        /// instance as the start.
        /// </summary>
        public double GetDistance(double latitude2, double longitude2)
        {
            return GeoCoordinates.GetDistance(this, new GeoCoordinates(latitude2, longitude2));
        }
        public double GetDistance(GeoCoordinates place2)
        {
            return GeoCoordinates.GetDistance(this, place2);
        }


        /// <summary>
        /// This instance is the origin and the argument the destination; swapping them turns the
        /// result by exactly 180 degrees.
        /// </summary>
        public double GetBearing(double latitude2, double longitude2)
        {
            return GeoCoordinates.GetBearing(this, new GeoCoordinates(latitude2, longitude2));
        }
        public double GetBearing(GeoCoordinates place2)
        {
            return GeoCoordinates.GetBearing(this, place2);
        }

        #region IEquatable
        /// <summary>
        /// Equality uses only latitude and longitude, so points with different city, street or
        /// tooltip but the same coordinates are equal.
        /// </summary>
        protected bool Equals(GeoCoordinates other)
        {
            return this.Latitude.Equals(other.Latitude)
                && this.Longitude.Equals(other.Longitude);
    
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance even with equal coordinates.
            if (obj.GetType() != this.GetType())
                return false;

            return Equals((GeoCoordinates) obj);

        }
        /// <summary>
        /// Hashes the same two values Equals compares, so hashed collections agree with it;
        /// unchecked lets the multiplication by 397 wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (Latitude.GetHashCode() * 397) ^ Longitude.GetHashCode();
            } 
        }

        #endregion

        /// <summary>
        /// Also copies State, Tooltip, Street and IsChecked, which the four-argument constructor
        /// does not take.
        /// </summary>
        public GeoCoordinates Copy()
        {
            return new GeoCoordinates(this.Latitude, this.Longitude, this.City, this.Zip) 
            { State = this.State, 
            Tooltip = this.Tooltip,
            Street = this.Street,
            IsChecked = this.IsChecked
            };
        }
        /// <summary>
        /// Builds "City: lat - lon", dropping an empty city or a zero coordinate, with decimal
        /// commas turned into points. Example: Berlin, 52.5, 13.4 gives "Berlin: 52.5 - 13.4";
        /// without a city it gives "52.5 - 13.4".
        /// </summary>
        public override string ToString()
        {
            string s = "";
            if (!string.IsNullOrEmpty(msCity))
                s = msCity;
            if (dblLatitude != 0)
            {
                if (!string.IsNullOrEmpty(s))
                    s += ": ";

                s += this.dblLatitude.ToString().Replace(",", ".");
            }
            if (dblLongitude != 0)
            {
                if (!string.IsNullOrEmpty(s))
                    s += " - ";

                s += this.dblLongitude.ToString().Replace(",", ".");
            }
            return s;
        }
        /// <summary>
        /// Like ToString without the city and with ", " between the values, e.g. "52.5, 13.4".
        /// </summary>
        public string ToShortString()
        {
            string s = "";
            if (dblLatitude != 0)
            {
                s += this.dblLatitude.ToString().Replace(",", ".");
            }
            if (dblLongitude != 0)
            {
                if (!string.IsNullOrEmpty(s))
                    s += ", ";

                s += this.dblLongitude.ToString().Replace(",", ".");
            }
            return s;
        }

        /// <summary>
        /// Combines tooltip, zip and city; the city appears only when a zip is present. Example:
        /// Office, 10115, Berlin gives "Office (10115 - Berlin) "; without a tooltip it gives
        /// "10115 - Berlin", since the closing bracket is added only when the text contains " (".
        /// </summary>
        public string Description()
        {
            string s = "";
            if (!string.IsNullOrEmpty(this.Tooltip))
                s += this.Tooltip;
            if (!string.IsNullOrEmpty(Zip))
            {
                if (!string.IsNullOrEmpty(s))
                    s += " (";
                s += this.Zip;
                if (!string.IsNullOrEmpty(City))
                {
                    if (!string.IsNullOrEmpty(s))
                        s += " - ";
                    s += this.City;
                }
                if (s.Contains(" ("))
                    s += ") ";
            }
            return s;
        }

        /// <summary>
        /// Stores all eight fields under the keys FillFromParamString reads back, so the two form a
        /// round trip.
        /// </summary>
        public ParamString ToParamString()
        {
            ParamString ps = new ParamString("");
            ps.SetValue("City", this.City);
            ps.SetValue("Longitude", this.Longitude);
            ps.SetValue("Latitude", this.Latitude);
            ps.SetValue("Tooltip", this.Tooltip);
            ps.SetValue("State", this.State);
            ps.SetValue("Street", this.Street);
            ps.SetValue("Zip", this.Zip);
            ps.SetValue("Checked", this.IsChecked);
            return ps;
        }

        /// <summary>
        /// Overwrites each field from the parameter string, converting numbers through
        /// DataHandler.CDouble. Checked is applied only when its stored text is non-empty, so a
        /// missing key keeps the current IsChecked.
        /// </summary>
        public void FillFromParamString(ParamString ps)
        {
            this.City = ps.GetValue("City").ToString();
            this.Zip= ps.GetValue("Zip").ToString();
            this.Street = ps.GetValue("Street").ToString();
            this.State = ps.GetValue("State").ToString();
            this.Tooltip = ps.GetValue("Tooltip").ToString();
            this.Longitude = DataHandler.CDouble(ps.GetValue("Longitude"));
            this.Latitude = DataHandler.CDouble(ps.GetValue("Latitude"));
            if (!string.IsNullOrEmpty(DataHandler.CString(ps.GetValue("Checked"))))
            {
                this.IsChecked = DataHandler.CBoolean(ps.GetValue("Checked"));
            }
        }

        public void FillFromParamString(string paramstring)
        {
            ParamString ps = new ParamString(paramstring);
            FillFromParamString(ps);
        }
    }

    /// <summary>
    /// Orders points by ascending latitude, then ascending longitude, and returns 0 only when both
    /// are equal; FindTour uses it for a south-to-north starting order.
    /// </summary>
    public class CoordinatesBasedComparer : IComparer<GeoCoordinates>
    {
        public int Compare(GeoCoordinates a, GeoCoordinates b)
        {
            if (a.Latitude == b.Latitude && a.Longitude == b.Longitude)
                return 0;
            if ((a.Latitude < b.Latitude || (a.Latitude == b.Latitude && a.Longitude < b.Longitude)))
                return -1;
            return 1;
        }
    }

    /// <summary>
    /// One visiting order of points. Distance is the open path from first to last point with no leg
    /// back to the start, and it is recomputed by each shuffle.
    /// </summary>
    public class GeoTour
    {

        public List<GeoCoordinates> TourCoordinates { get; private set; }
        public double Distance { get; private set; }

        public GeoTour(List<GeoCoordinates> list)
        {
            // Keeps the caller's list instance, so shuffling this tour also reorders that list.
            TourCoordinates = list;
            Distance = calcDist();
        }

        /// <summary>
        /// Fisher–Yates shuffle: walking down from the end, each position swaps with a random
        /// position at or before it, so every order is equally likely.
        /// </summary>
        public void Shuffle()
        {
            var r = new Random();
            for (int x = TourCoordinates.Count; x > 1; )
            {
                x--;
                int i = r.Next(x + 1);       //get next random int >= 0 <= x
                GeoCoordinates tmp = TourCoordinates[i];
                TourCoordinates[i] = TourCoordinates[x];
                TourCoordinates[x] = tmp;
            }
            Distance = calcDist();
        }

        /// <summary>
        /// Like Shuffle, but the first and last points stay in place: the first pass (x = Count −
        /// 1) never swaps, and no swap touches index 0. Example with 5 points: only indexes 1 to 3
        /// are ever exchanged.
        /// </summary>
        public void ShuffleSpecial()
        {
            var r = new Random();
            for (int x = TourCoordinates.Count; x > 1; )
            {
                x--;
                int i = r.Next(x + 1);       //get next random int >= 0 <= x
                if (i != 0 && x != TourCoordinates.Count - 1)
                {

                    GeoCoordinates tmp = TourCoordinates[i];
                    TourCoordinates[i] = TourCoordinates[x];
                    TourCoordinates[x] = tmp;
                }
            }
            Distance = calcDist();
        }

        /// <summary>
        /// Copies the list but not the points, so both tours share the same GeoCoordinates objects
        /// while their orders change independently.
        /// </summary>
        public GeoTour Copy()
        {
            return new GeoTour(new List<GeoCoordinates>(this.TourCoordinates));
        }

        /// <summary>
        /// Writes one line per point as pipe-separated Key=Value pairs; the first line gets
        /// StartCoordinate=true and the last EndCoordinate=true, so a one-point tour gets both.
        /// </summary>
        public string AsString()
        {
            string s = "";
            for (int i = 0; i < TourCoordinates.Count; i++)
            {
                if (!string.IsNullOrEmpty(s))
                    s += Environment.NewLine;
                s += "Street=" + TourCoordinates[i].Street + "|City=" + TourCoordinates[i].City
                    + "|Zip=" + TourCoordinates[i].Zip + "|Tooltip=" + TourCoordinates[i].Tooltip +
                    "|State=" + TourCoordinates[i].State + "|Longitude=" + DataHandler.CString(TourCoordinates[i].Longitude) + "|Latitude=" + DataHandler.CString(TourCoordinates[i].Latitude);
                if (i == 0) { s += "|StartCoordinate=true"; }
                if (i == (TourCoordinates.Count - 1))
                { s += "|EndCoordinate=true"; }
            }
            return s;
        }

        /// <summary>
        /// Writes a header line of settings, then AsString's point lines, replacing any existing
        /// file. Colors are written only when not Color.Empty, ShowRoute only when false,
        /// FullScreen, TopMost and GeoCodeEmptyEntries only when true, while
        /// DifferentColorFirstAndLast and Iterations are always written. Returns false if anything
        /// throws, including the delete or the write.
        /// </summary>
        public bool GenerateFile(string sPath, System.Drawing.Color startColor,
            System.Drawing.Color endColor, bool showRoute, bool geoCodeEmptyEntries, string skinName,
            int iterations, bool differentColorFirstAndLast, bool fullScreen, bool topMost)
        {
            bool rc = false;
            try
            {
                string sConfigData = "";

                if (System.IO.File.Exists(sPath))
                    System.IO.File.Delete(sPath);

                // write base stuff
                sConfigData = "SDMapConfigFile=1" + "|" + "Version=1";
                if (startColor != System.Drawing.Color.Empty)
                    sConfigData += "|" + "StartColor=" + ColorUtilities.ColorToRGB(startColor);
                if (endColor != System.Drawing.Color.Empty)
                    sConfigData += "|" + "EndColor=" + ColorUtilities.ColorToRGB(endColor);
                if (!showRoute)
                    sConfigData += "|" + "ShowRoute=False";
                if (fullScreen)
                    sConfigData += "|" + "FullScreen=True";
                if (topMost)
                    sConfigData += "|" + "TopMost=True";
                if (geoCodeEmptyEntries)
                    sConfigData += "|" + "GeoCodeEmptyEntries=True";
                if (!string.IsNullOrEmpty(skinName))
                    sConfigData += "|" + "SkinName=" + skinName;


                if (differentColorFirstAndLast)
                    sConfigData += "|" + "DifferentColorFirstAndLast=True";
                else
                    sConfigData += "|" + "DifferentColorFirstAndLast=False";

                sConfigData += "|" + "Iterations=" + iterations.ToString();

                sConfigData += Environment.NewLine;
                sConfigData += AsString();

                // The writer is set to UTF-8 and disposed before success is reported.
                AnsiFileHandler.Writer sw = new AnsiFileHandler.Writer(sPath, System.IO.FileMode.Create);
                sw.Codepage = AnsiFileHandler.enuCodepages.utf8;
                sw.WriteText(sConfigData);
                sw.Dispose();
                rc = true;
            }
            catch (Exception)
            {
            }
            return rc;
        }

        /// <summary>
        /// Fills in no colors, 300 iterations, not full screen and top-most.
        /// </summary>
        public bool GenerateFile(string sPath, string skinName, bool showRoute, bool geoCodeEmptyEntries, bool differentColorFirstAndLast)
        {
            bool rc = GenerateFile(sPath, System.Drawing.Color.Empty, System.Drawing.Color.Empty, showRoute,
                geoCodeEmptyEntries, skinName, 300, differentColorFirstAndLast, false, true);
            return rc;
        }
        /// <summary>
        /// Defaults to no skin, route shown, empty entries geocoded and first and last in a
        /// different color.
        /// </summary>
        public bool GenerateFile(string sPath)
        {
            bool rc = GenerateFile(sPath, "", true, true, true);
            return rc;
        }
        public bool GenerateFile(string sPath, string skinName)
        {
            return GenerateFile(sPath, skinName, true, true, true);
        }
        /// <summary>
        /// Sums the distances between consecutive points; fewer than two points give 0. Example:
        /// legs of 10 km and 5 km give 15.
        /// </summary>
        private double calcDist()
        {
            double rc = 0;

            for (int i = 0; i < TourCoordinates.Count - 1; i++)
            {
                rc += TourCoordinates[i].GetDistance(TourCoordinates[i + 1]);
            }

            return rc;

        }
    }

    /// <summary>
    /// Random-restart search: each candidate is a fresh shuffle of the starting order, and the
    /// shortest seen so far is kept.
    /// </summary>
    public class GeoTourFinder
    {
        /// <summary>
        /// FoundTour returns null and _distance stays −1 until FindTour has run.
        /// </summary>
        private List<GeoCoordinates> _TourCoordinates { get; set; }

        private GeoTour _bestTour;
        private double _distance = -1;
        private int _iterations = 200;

        public GeoTourFinder(List<GeoCoordinates> list)
        {
            _TourCoordinates = list;
        }
        public GeoTourFinder(List<GeoCoordinates> list, int iterations)
        {
            _TourCoordinates = list;
            _iterations = iterations;
        }

        public GeoTour FoundTour { get { return _bestTour; } }
        public int Iterations { get { return _iterations; } set { _iterations = value; } }
        /// <summary>
        /// With hasStartAndEnd the given order is the start and its first and last points stay
        /// fixed; otherwise a sorted copy is the start and every point may move. The start itself
        /// counts as a candidate, so the result is never longer than it.
        /// </summary>
        public void FindTour(bool hasStartAndEnd)
        {
            GeoTour currentTour = null;

            if (hasStartAndEnd)
            {
                currentTour = new GeoTour(this._TourCoordinates);
            }
            else
            {
                var clist = new List<GeoCoordinates>(_TourCoordinates.ToArray());
                clist.Sort(new CoordinatesBasedComparer());
                currentTour = new GeoTour(clist);
            }
            _bestTour = currentTour;
            _distance = _bestTour.Distance;

            for (int i = 0; i < _iterations; i++)
            {
                // currentTour is never replaced, so every iteration shuffles a copy of the same
                // starting order, not the best tour so far.
                GeoTour newTour = currentTour.Copy();
                if (hasStartAndEnd)
                    newTour.ShuffleSpecial();
                else
                    newTour.Shuffle();

                // Only a strictly shorter tour wins; on a tie the earlier one is kept.
                if (newTour.Distance < _distance)
                {
                    _bestTour = newTour;
                    _distance = newTour.Distance;
                }
            }
        }
    }


 

}
