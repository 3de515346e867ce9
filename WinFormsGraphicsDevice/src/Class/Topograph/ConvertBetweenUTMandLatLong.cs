using System;
using System.Linq;


namespace WinFormsGraphicsDevice.Class.Topograph
{
    //
    //  Converte coordenadas UTM para latitude e longitude
    //  e lat-long para UTM
    //
    public class ConvertBetweenUTMandLatLong
    {
        /// <summary>
        /// Holds both forms of one point. ToUTM fills X, Y, Zone and Hemi from Latitude and
        /// Longitude; ToLatLon fills Latitude and Longitude from X, Y, Zone and Hemi.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Zone { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public Hemisphere Hemi { get; set; }

        public void ToUTM(double Latitude, double Longitude)
        {
            //
            // This method takes a latitude and longitude in the WGS84 coordinate system and converts them to UTM coordinates for the given zone. 
            //
            //
            // INPUT: 
            // Latitude = Latitude in degrees 
            // Longitude = Longitude in degrees 
            //
            this.Latitude = Latitude;
            this.Longitude = Longitude;
            // Latitude 0 counts as Northern.
            if (Latitude < 0)
            {
                this.Hemi = Hemisphere.Southern;
            }
            else
            {
                this.Hemi = Hemisphere.Northern;
            }

            // Zone comes from longitude alone, in 6-degree bands. Example: longitude -47.9 gives
            // floor(132.1 / 6) + 1 = 23. Longitude exactly 180 gives 61.
            this.Zone = Math.Floor((Longitude + 180) / 6) + 1;
            GeoUTMConverterXY((DegToRad(Latitude)), (DegToRad(Longitude)), Zone);


        }
        /// <summary>
        /// Same as the overload, but reads the Latitude and Longitude properties already set.
        /// </summary>
        public void ToUTM()
        {
            //
            // This method takes a latitude and longitude in the WGS84 coordinate system and converts them to UTM coordinates for the given zone. 
            //
            //
            // INPUT: 
            // Latitude = Latitude in degrees 
            // Longitude = Longitude in degrees 
            //
            if (Latitude < 0)
            {
                Hemi = Hemisphere.Southern;
            }
            else
            {
                Hemi = Hemisphere.Northern;
            }

            Zone = Math.Floor((Longitude + 180) / 6) + 1;
            GeoUTMConverterXY((DegToRad(Latitude)), (DegToRad(Longitude)), Zone);


        }



        /// <summary>
        /// zone is stored in Zone because UTMXYToLatLon reads the property. The Hemi argument only
        /// picks the branch and is not stored in the Hemi property.
        /// </summary>
        public void ToLatLon(double X, double Y, int zone, Hemisphere Hemi)
        {
            // This method takes a UTM coordinate and converts it to Latitude and Longitude in the WGS84 Coordinate system
            //
            // Input:
            // 
            // X = UTM X coordinate in meter
            // Y = UTM Y coordinate in meter
            // Zone= UTM zone to be used for calculatios values 1-60
            // Hemi = The N-S Hemisphere Enumerator with values of Northern and Southern
            //
            // Output: Latitude and longitude coordinates
            //
            this.X = X;
            this.Y = Y;
            Zone = zone;
            if (Hemi == Hemisphere.Northern)
            {
                UTMXYToLatLon(X, Y, false); // -> Northern 
            }
            else
            {
                UTMXYToLatLon(X, Y, true); // -> Southern 
            }
        }

        /// <summary>
        /// Reads X, Y, Zone and Hemi as currently set. An unset Hemi is Northern, the first enum
        /// value.
        /// </summary>
        public void ToLatLon()
        {
            // This method takes a UTM coordinate and converts it to Latitude and Longitude in the WGS84 Coordinate system
            //
            // Input:
            // 
            // X = UTM X coordinate in meter
            // Y = UTM Y coordinate in meter
            // Zone= UTM zone to be used for calculatios values 1-60
            // Hemi = The N-S Hemisphere Enumerator with values of Northern and Southern
            //
            // Output: Latitude and longitude coordinates
            //
            if (Hemi == Hemisphere.Northern)
            {
                UTMXYToLatLon(X, Y, false);// -> Northern
            }
            else
            {
                UTMXYToLatLon(X, Y, true);// -> Southern
            }
        }



        public enum Hemisphere
        {
            Northern,
            Southern
        }
        /// <summary>
        /// DegToRad and RadToDeg both use this value of pi, so they remain exact inverses of each
        /// other.
        /// </summary>
        private double pi = 3.14159265358979; // 3.14159265358979 
        //SemiMajor Axis:WGS 84 
        private double sm_a = 6378137.0;
        //SemiMinor Axis:WGS 84 
        private double sm_b = 6356752.314;
        //UTM Scale factor 
        private double UTMScaleFactor = 0.9996;
        //Function that converts degrees to radians 
        private double DegToRad(double degrees)
        {
            // Example: 90 degrees gives about 1.5708 radians.
            return (degrees / 180.0) * pi;
        }
        private double RadToDeg(double radians)
        {
            return (radians / pi) * 180.0;
        }
        private double MetersToFeet(double meters)
        {
            return meters * 3.28084;
        }

        private double FeetToMeters(double feet)
        {
            return feet / 3.28084;
        }

        private double ArcLengthOfMeridian(double phi)
        {
            // Computes the ellipsoidal distance from the equator to a point at a given latitude.
            // Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J., GPS: Theory and Practice, 
            // 3rd ed.  New York: Springer-Verlag Wien, 1994.
            // Inputs:
            //     phi - Latitude of the point, in radians.
            // Globals:
            //     sm_a - Ellipsoid model major axis.
            //     sm_b - Ellipsoid model minor axis.
            // Returns:
            //     The ellipsoidal distance of the point from the equator, in meters.
            double alpha, beta, gamma, delta;
            // For these axes n is about 0.0016792. The series below converges quickly because of
            // that.
            double n = (this.sm_a - this.sm_b) / (this.sm_a + this.sm_b);
            // Precalculate n (Eq. 10.18) 
            // Precalculate alpha (Eq. 10.22) 
            // (Same as alpha in Eq. 10.17) 
            double result = ((this.sm_a + this.sm_b) / 2 * (1 + Math.Pow(n, 2) / 4 + Math.Pow(n, 4) / 64));

            // Precalculate beta (Eq. 10.22)
            // Precalculate gamma (Eq. 10.22)
            // Precalculate delta (Eq. 10.22)
            // Now calculate the sum of the series (Eq. 10.21)
            alpha = ((-((3 * n) / 2) + ((9 * Math.Pow(n, 3)) / 16) + ((-3 * Math.Pow(n, 5)) / 32)));

            beta = (((15 * Math.Pow(n, 2) / 16) + ((-15 * Math.Pow(n, 4)) / 32)));
            gamma = (-(35 * Math.Pow(n, 3) / 48) + ((105 * Math.Pow(n, 5)) / 256));
            delta = ((315 * Math.Pow(n, 4)) / 512);

            // Meridian distance from the equator. It is negative for southern latitudes, which
            // GeoUTMConverterXY relies on.
            return result * (phi + (alpha * Math.Sin(2 * phi)) + (beta * Math.Sin(4 * phi)) + (gamma * Math.Sin(6 * phi)) + (delta * Math.Sin(8 * phi)));
        }
        /// <summary>
        /// Example: zone 23 gives -183 + 138 = -45 degrees, returned in radians.
        /// </summary>
        private double UTMCentralMeridian(double zone)
        {
            // Determines the central meridian for the given UTM zone.
            // Inputs:
            //     zone - An integer value designating the UTM zone, range [1,60].
            // Returns:
            //   The central meridian for the given UTM zone, in radians.
            //   Range of the central meridian is the radian equivalent of [-177,+177].
            return DegToRad((-183.0 + (zone * 6.0)));
        }
        private double FootpointLatitude(double y)
        {
            // Computes the footpoint latitude for use in converting transverse
            // Mercator coordinates to ellipsoidal coordinates.
            // Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J., GPS: Theory and Practice, 
            //   3rd ed.  New York: Springer-Verlag Wien, 1994.
            // Inputs:
            //   y - The UTM northing coordinate, in meters.
            // Returns:
            //   The footpoint latitude, in radians.
            double n;
            double result;
            double alpha;
            double beta;
            double gamma;
            double delta;
            double epsilon;


            // Precalculate n
            n = ((sm_a - sm_b) / (sm_a + sm_b));
            // Precalculate alpha
            result = (((sm_a + sm_b) / 2) * (1 + (Math.Pow(n, 2) / 4) + (Math.Pow(n, 4) / 64)));

            // First approximation of the latitude: northing divided by the same rectifying radius
            // used in ArcLengthOfMeridian. The sine terms below correct it.
            alpha = y / result;

            // Precalculate beta
            beta = ((((3 * n) / 2) + (((-27) * Math.Pow(n, 3)) / 32)) + ((269 * Math.Pow(n, 5)) / 512));


            // Precalculate gamma
            gamma = ((((21 * Math.Pow(n, 2)) / 16) + ((-55 * Math.Pow(n, 4)) / 32)));

            // Precalculate delta
            delta = ((((151 * Math.Pow(n, 3)) / 96) + ((-417 * Math.Pow(n, 5)) / 128)));

            // Precalculate epsilon
            epsilon = ((1097 * Math.Pow(n, 4)) / 512);


            // Now calculate the sum of the series and return
            return alpha + (beta * Math.Sin(2 * alpha)) + (gamma * Math.Sin(4 * alpha)) + (delta * Math.Sin(6 * alpha)) + (epsilon * Math.Sin(8 * alpha));
        }

        private double[] MapLatLonToXY(double phi, double lambda, double lambda0)
        {
            // Converts a latitude/longitude pair to x and y coordinates in the
            // Transverse Mercator projection.  Note that Transverse Mercator is not
            // the same as UTM; a scale factor is required to convert between them.
            // Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
            //   GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.

            // Inputs:
            //    phi - Latitude of the point, in radians.
            //    lambda - longitude of the point, in radians.
            //    lambda0 - Longitude of the central meridian to be used, in radians.
            // Returns:
            //    xy - A 2-element array containing the x and y coordinates
            //         of the computed point.

            double[] xy = new double[2];

            double N, nu2, ep2, t, t2, l;
            double l3coef, l4coef, l5coef, l6coef, l7coef, l8coef;

            // Precalculate ep2
            ep2 = (Math.Pow(sm_a, 2.0) - Math.Pow(sm_b, 2.0)) / Math.Pow(sm_b, 2.0);

            // Precalculate nu2
            nu2 = ep2 * Math.Pow(Math.Cos(phi), 2.0);

            // Precalculate N
            N = Math.Pow(sm_a, 2.0) / (sm_b * Math.Sqrt(1 + nu2));

            // Precalculate t
            t = Math.Tan(phi);
            t2 = t * t;

            // Precalculate l
            l = lambda - lambda0;

            // Precalculate coefficients for l**n in the equations below
            //   so a normal human being can read the expressions for easting and northing
            //   -- l**1 and l**2 have coefficients of 1.0
            l3coef = 1.0 - t2 + nu2;

            l4coef = 5.0 - t2 + 9 * nu2 + 4.0 * (nu2 * nu2);

            l5coef = 5.0 - 18.0 * t2 + (t2 * t2) + 14.0 * nu2 - 58.0 * t2 * nu2;

            l6coef = 61.0 - 58.0 * t2 + (t2 * t2) + 270.0 * nu2 - 330.0 * t2 * nu2;

            l7coef = 61.0 - 479.0 * t2 + 179.0 * (t2 * t2) - (t2 * t2 * t2);

            l8coef = 1385.0 - 3111.0 * t2 + 543.0 * (t2 * t2) - (t2 * t2 * t2);

            // Calculate easting (x)
            xy[0] = N * Math.Cos(phi) * l
                    + (N / 6.0 * Math.Pow(Math.Cos(phi), 3.0) * l3coef * Math.Pow(l, 3.0))
                    + (N / 120.0 * Math.Pow(Math.Cos(phi), 5.0) * l5coef * Math.Pow(l, 5.0))
                    + (N / 5040.0 * Math.Pow(Math.Cos(phi), 7.0) * l7coef * Math.Pow(l, 7.0));

            // Calculate northing (y)
            xy[1] = ArcLengthOfMeridian(phi)
                    + (t / 2.0 * N * Math.Pow(Math.Cos(phi), 2.0) * Math.Pow(l, 2.0))
                    + (t / 24.0 * N * Math.Pow(Math.Cos(phi), 4.0) * l4coef * Math.Pow(l, 4.0))
                    + (t / 720.0 * N * Math.Pow(Math.Cos(phi), 6.0) * l6coef * Math.Pow(l, 6.0))
                    + (t / 40320.0 * N * Math.Pow(Math.Cos(phi), 8.0) * l8coef * Math.Pow(l, 8.0));

            return xy;
        }
        private double[] MapXYToLatLon(double x, double y, double lambda0)
        {
            // Converts x and y coordinates in the Transverse Mercator projection to
            // a latitude/longitude pair.  Note that Transverse Mercator is not
            // the same as UTM; a scale factor is required to convert between them.
            // Reference: Hoffmann-Wellenhof, B., Lichtenegger, H., and Collins, J.,
            //   GPS: Theory and Practice, 3rd ed.  New York: Springer-Verlag Wien, 1994.
            //
            // Inputs:
            //    x - The easting of the point, in meters.
            //    y - The northing of the point, in meters.
            //    lambda0 - Longitude of the central meridian to be used, in radians.
            // Returns:
            //    philambda - A 2-element containing the latitude and longitude
            //                in radians.
            // Remarks:
            //   The local variables Nf, nuf2, tf, and tf2 serve the same purpose as
            //   N, nu2, t, and t2 in MapLatLonToXY, but they are computed with respect
            //   to the footpoint latitude phif.
            //
            //   x1frac, x2frac, x2poly, x3poly, etc. are to enhance readability and
            //   to optimize computations.

            double[] philambda = new double[2];

            double phif;

            double Nf, Nfpow;

            double nuf2;

            double tf, tf2, tf4;

            double x1frac, x2frac, x3frac, x4frac, x5frac, x6frac, x7frac, x8frac;

            double x2poly, x3poly, x4poly, x5poly, x6poly, x7poly, x8poly;


            // Get the value of phif, the footpoint latitude.
            phif = FootpointLatitude(y);

            double temp;

            double e2;
            double cost = Math.Cos(phif);
            // Despite its name, e2 here plays the role of nu2 in MapLatLonToXY, that is ep2 times
            // cos squared of phif.
            e2 = ((Math.Pow(sm_a, 2.0) - Math.Pow(sm_b, 2.0)) / Math.Pow(sm_b, 2.0) * Math.Pow(cost, 2.0));

            // Precalculate nuf2
            temp = e2;
            // Despite its name, nuf2 holds the prime-vertical radius Nf, not nu2. Nf and every
            // Nfpow step multiply by this value.
            nuf2 = (Math.Pow(sm_a, 2.0) / (sm_b * (Math.Sqrt(1 + temp))));
            // Precalculate Nf and initialize Nfpow
            Nf = nuf2;

            Nfpow = Nf;

            // Precalculate tf
            tf = Math.Tan(phif);
            tf2 = tf * tf;
            tf4 = tf2 * tf2;

            // Precalculate fractional coefficients for x**n in the equations
            //   below to simplify the expressions for latitude and longitude.
            x1frac = 1.0 / (Nfpow * cost);

            // Each step raises Nfpow by one more power of Nf, so xNfrac divides by Nf to the power
            // N. The steps must stay in this order.
            Nfpow *= nuf2;
            temp = tf / (2.0 * Nfpow);
            x2frac = temp;

            Nfpow *= nuf2;
            x3frac = 1.0 / (6.0 * Nfpow * cost);

            Nfpow *= nuf2;
            x4frac = tf / (24.0 * Nfpow);

            Nfpow *= nuf2;
            x5frac = 1.0 / (120.0 * Nfpow * cost);

            Nfpow *= nuf2;
            x6frac = tf / (720.0 * Nfpow);

            Nfpow *= nuf2;
            x7frac = 1.0 / (5040.0 * Nfpow * cost);

            Nfpow *= nuf2;
            x8frac = tf / (40320.0 * Nfpow);

            // Precalculate polynomial coefficients for x**n.
            //   -- x**1 does not have a polynomial coefficient.
            temp = -1 - e2;
            x2poly = temp;
            temp = -1 - 2 * tf2 - e2;
            x3poly = temp;

            temp = (5 + 3 * tf2 + 6 * e2 - 6 * tf2 * e2 - 3 * (e2 * e2) - 9 * tf2 * (e2 * e2));
            x4poly = temp;
            temp = (5 + 28 * tf2 + 24 * tf4 + 6 * e2 + 8 * tf2 * e2);
            x5poly = temp;

            temp = (-61 - 90 * tf2 - 45 * tf4 - 107 * e2 + 162 * tf2 * e2);
            x6poly = temp;



            temp = (-61 - 662 * tf2 - 1320 * tf4 - 720 * (tf4 * tf2));
            x7poly = temp;
            temp = (1385 + 3633 * tf2 + 4095 * tf4 + 1575 * (tf4 * tf2));

            x8poly = temp;

            // Calculate latitude
            temp = phif + x2frac * x2poly * (x * x) + x4frac * x4poly * Math.Pow(x, 4.0) + x6frac * x6poly * Math.Pow(x, 6.0) + x8frac * x8poly * Math.Pow(x, 8.0);
            philambda[0] = temp;
            // Calculate longitude
            philambda[1] = lambda0 + x1frac * x + x3frac * x3poly * Math.Pow(x, 3.0) + x5frac * x5poly * Math.Pow(x, 5.0) + x7frac * x7poly * Math.Pow(x, 7.0);

            return philambda;
        }
        private void GeoUTMConverterXY(double lat, double lon, double zone)
        {
            //Converts lat/long to UTM coords.
            //East Longitudes are positive, West longitudes are negative.
            //North latitudes are positive, South latitudes are negative
            //Lat and Long are in radians
            double[] xy = this.MapLatLonToXY(lat, lon, UTMCentralMeridian(zone));
            // Applies the 0.9996 scale and the 500000 m false easting. A point on the central
            // meridian gets X = 500000.
            xy[0] = xy[0] * UTMScaleFactor + 500000;
            xy[1] = xy[1] * UTMScaleFactor;
            // Negative northings only come from southern latitudes. They get the 10000000 m false
            // northing so Y stays positive.
            if (xy[1] < 0.0)
            {
                xy[1] = xy[1] + 10000000;
            }

            X = xy[0];
            Y = xy[1];
        }

        private void UTMXYToLatLon(double x, double y, bool southhemi)
        {
            //converts UTM coords to lat/long.
            //East Longitudes are positive, West longitudes are negative. 
            //North latitudes are positive, South latitudes are negative
            //Lat and Long are in decimal degrees. 

            double cmeridian;
            double[] philambda;

            // Undoes the projection in reverse order: remove the false easting first, then the
            // scale.
            x -= 500000;
            x /= UTMScaleFactor;

            // If in southern hemisphere, adjust y accordingly.
            if (southhemi)
            {
                // Removes the southern false northing, so southern points return to negative
                // northings before unscaling.
                y -= 10000000;
            }

            y /= UTMScaleFactor;

            // Uses the Zone property. The result is only as right as the Zone set before the call.
            cmeridian = UTMCentralMeridian(Zone);
            philambda = MapXYToLatLon(x, y, cmeridian);

            // Results are stored in degrees. South and west come out negative.
            Latitude = RadToDeg(philambda[0]);
            Longitude = RadToDeg(philambda[1]);
        }
    }


}
