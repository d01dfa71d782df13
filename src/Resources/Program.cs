/*
 * Hands out text entries by fixed index. Each public static accessor first reads its own slot of
 * the shared cache and returns any non-null value found there; only a null slot leads to a call to
 * eat with the same index, a start offset and a length. In every accessor here, numbered 1330 to
 * 1751, each start equals the previous start plus its length, so the 422 ranges tile one unbroken
 * span from 21897 to 27437, 5540 units in all. The accessors share no state other than cache, call
 * nothing other than eat, and need no particular call order. Changing one length without moving
 * every later start would leave a gap or an overlap in that span.
 */
namespace Resources {
    internal partial class UiStrings {
        /// <summary>
        /// Reads cache slot 1330 first, and a non-null entry there is returned without calling eat.
        /// Only a null slot leads to eat(1330, 21897, 25); 21897 is the lowest start in this span,
        /// and its 25 units end at 21922.
        /// </summary>
        public static string CachedString1330() {
            return cache[1330] ?? eat(1330, 21897, 25);
        }

        /// <summary>
        /// Start 21922 is where entry 1330 ends (21897 + 25). These 23 units reach 21945, the start
        /// passed by the next accessor.
        /// </summary>
        public static string CachedString1331() {
            return cache[1331] ?? eat(1331, 21922, 23);
        }

        /// <summary>
        /// Length 24 from 21945 ends at 21969, which is exactly the start used for index 1333, so
        /// the two ranges sit back to back.
        /// </summary>
        public static string CachedString1332() {
            return cache[1332] ?? eat(1332, 21945, 24);
        }

        /// <summary>
        /// Same null check on slot 1333. On a null slot eat gets start 21969 and length 23, which
        /// ends at 21992.
        /// </summary>
        public static string CachedString1333() {
            return cache[1333] ?? eat(1333, 21969, 23);
        }

        /// <summary>
        /// A shorter entry of 9 units, from 21992 to 22001. Entries 1334 and 1335 have the same
        /// length but different starts, so their ranges do not overlap.
        /// </summary>
        public static string CachedString1334() {
            return cache[1334] ?? eat(1334, 21992, 9);
        }

        /// <summary>
        /// 9 units from 22001 end at 22010, where the 6-unit entry 1336 begins.
        /// </summary>
        public static string CachedString1335() {
            return cache[1335] ?? eat(1335, 22001, 9);
        }

        /// <summary>
        /// 6 units from 22010 end at 22016; 22016 is the start handed to eat by index 1337.
        /// </summary>
        public static string CachedString1336() {
            return cache[1336] ?? eat(1336, 22010, 6);
        }

        /// <summary>
        /// Index 1337 asks for 11 units at 22016, and 22016 + 11 = 22027 hands off to 1338.
        /// </summary>
        public static string CachedString1337() {
            return cache[1337] ?? eat(1337, 22016, 11);
        }

        /// <summary>
        /// Entries 1338 and 1339 both take 10 units: 22027 to 22037, then 22037 to 22047.
        /// </summary>
        public static string CachedString1338() {
            return cache[1338] ?? eat(1338, 22027, 10);
        }

        public static string CachedString1339() {
            return cache[1339] ?? eat(1339, 22037, 10);
        }

        /// <summary>
        /// 13 units from 22047 to 22060. The index given to eat matches the slot read from cache,
        /// as it does in every accessor in this file.
        /// </summary>
        public static string CachedString1340() {
            return cache[1340] ?? eat(1340, 22047, 13);
        }

        public static string CachedString1341() {
            return cache[1341] ?? eat(1341, 22060, 11);
        }

        /// <summary>
        /// 12 units from 22071 reach 22083, the start for the 9-unit entry 1343.
        /// </summary>
        public static string CachedString1342() {
            return cache[1342] ?? eat(1342, 22071, 12);
        }

        public static string CachedString1343() {
            return cache[1343] ?? eat(1343, 22083, 9);
        }

        /// <summary>
        /// 14 units from 22092 end at 22106, only one unit before the start of 1346, because 1345
        /// between them is a single unit.
        /// </summary>
        public static string CachedString1344() {
            return cache[1344] ?? eat(1344, 22092, 14);
        }

        /// <summary>
        /// One of the single-unit entries: length 1 at 22106, so the next start, 22107, is just one
        /// past this one.
        /// </summary>
        public static string CachedString1345() {
            return cache[1345] ?? eat(1345, 22106, 1);
        }

        /// <summary>
        /// First of three 14-unit entries in a row. Their starts step 22107, 22121, 22135, and the
        /// run ends at 22149.
        /// </summary>
        public static string CachedString1346() {
            return cache[1346] ?? eat(1346, 22107, 14);
        }

        public static string CachedString1347() {
            return cache[1347] ?? eat(1347, 22121, 14);
        }

        /// <summary>
        /// The last of the three 14-unit entries: 22135 + 14 = 22149, the start of the 5-unit entry
        /// 1349.
        /// </summary>
        public static string CachedString1348() {
            return cache[1348] ?? eat(1348, 22135, 14);
        }

        /// <summary>
        /// 5 units at 22149. Only a null in slot 1349 leads to eat; any other value skips the call
        /// entirely.
        /// </summary>
        public static string CachedString1349() {
            return cache[1349] ?? eat(1349, 22149, 5);
        }

        /// <summary>
        /// 7 units from 22154 end at 22161, where 1351 takes 11.
        /// </summary>
        public static string CachedString1350() {
            return cache[1350] ?? eat(1350, 22154, 7);
        }

        public static string CachedString1351() {
            return cache[1351] ?? eat(1351, 22161, 11);
        }

        /// <summary>
        /// 8 units from 22172 to 22180, just before a run of four 12-unit entries.
        /// </summary>
        public static string CachedString1352() {
            return cache[1352] ?? eat(1352, 22172, 8);
        }

        /// <summary>
        /// First of four 12-unit entries (1353 to 1356). Their starts are 22180, 22192, 22204 and
        /// 22216, and the run ends at 22228.
        /// </summary>
        public static string CachedString1353() {
            return cache[1353] ?? eat(1353, 22180, 12);
        }

        public static string CachedString1354() {
            return cache[1354] ?? eat(1354, 22192, 12);
        }

        public static string CachedString1355() {
            return cache[1355] ?? eat(1355, 22204, 12);
        }

        /// <summary>
        /// The last 12-unit entry of that run: 22216 + 12 = 22228, the start for 1357.
        /// </summary>
        public static string CachedString1356() {
            return cache[1356] ?? eat(1356, 22216, 12);
        }

        /// <summary>
        /// 7 units from 22228 end at 22235, where the much longer entry 1358 starts.
        /// </summary>
        public static string CachedString1357() {
            return cache[1357] ?? eat(1357, 22228, 7);
        }

        /// <summary>
        /// A long entry of 61 units from 22235, ending at 22296 where index 1359 begins.
        /// </summary>
        public static string CachedString1358() {
            return cache[1358] ?? eat(1358, 22235, 61);
        }

        /// <summary>
        /// 15 units from 22296 end at 22311. Whatever eat returns, null included, is passed back
        /// unchanged by the ?? expression.
        /// </summary>
        public static string CachedString1359() {
            return cache[1359] ?? eat(1359, 22296, 15);
        }

        public static string CachedString1360() {
            return cache[1360] ?? eat(1360, 22311, 13);
        }

        /// <summary>
        /// 21 units from 22324 reach 22345, the start of the 3-unit entry 1362.
        /// </summary>
        public static string CachedString1361() {
            return cache[1361] ?? eat(1361, 22324, 21);
        }

        /// <summary>
        /// Length 3 at 22345. The following start, 22348, shows the span moving on by exactly
        /// three.
        /// </summary>
        public static string CachedString1362() {
            return cache[1362] ?? eat(1362, 22345, 3);
        }

        /// <summary>
        /// 17 units from 22348 end at 22365, the start of the 45-unit entry 1364.
        /// </summary>
        public static string CachedString1363() {
            return cache[1363] ?? eat(1363, 22348, 17);
        }

        /// <summary>
        /// 45 units from 22365 end at 22410, which is the start of the 85-unit entry 1365.
        /// </summary>
        public static string CachedString1364() {
            return cache[1364] ?? eat(1364, 22365, 45);
        }

        /// <summary>
        /// 85 units, among the longest lengths here, running from 22410 to 22495. Entry 1373 has
        /// the same length but starts at 22677, so each index still maps to its own range.
        /// </summary>
        public static string CachedString1365() {
            return cache[1365] ?? eat(1365, 22410, 85);
        }

        /// <summary>
        /// 12 units from 22495 to 22507; entry 1372 repeats this length at 22665.
        /// </summary>
        public static string CachedString1366() {
            return cache[1366] ?? eat(1366, 22495, 12);
        }

        /// <summary>
        /// 34 units from 22507 to 22541. Entry 1371 shares this length at start 22631.
        /// </summary>
        public static string CachedString1367() {
            return cache[1367] ?? eat(1367, 22507, 34);
        }

        /// <summary>
        /// 25 units from 22541 to 22566, the same length as the first accessor in the file but 644
        /// units further on.
        /// </summary>
        public static string CachedString1368() {
            return cache[1368] ?? eat(1368, 22541, 25);
        }

        /// <summary>
        /// 20 units from 22566 end at 22586, the start of the second 45-unit entry.
        /// </summary>
        public static string CachedString1369() {
            return cache[1369] ?? eat(1369, 22566, 20);
        }

        /// <summary>
        /// 45 units again, this time from 22586 to 22631. Equal lengths do not mean shared ranges.
        /// </summary>
        public static string CachedString1370() {
            return cache[1370] ?? eat(1370, 22586, 45);
        }

        /// <summary>
        /// 34 units from 22631 end at 22665, where 1372 begins.
        /// </summary>
        public static string CachedString1371() {
            return cache[1371] ?? eat(1371, 22631, 34);
        }

        public static string CachedString1372() {
            return cache[1372] ?? eat(1372, 22665, 12);
        }

        /// <summary>
        /// The second 85-unit entry: 22677 + 85 = 22762, the start for 1374.
        /// </summary>
        public static string CachedString1373() {
            return cache[1373] ?? eat(1373, 22677, 85);
        }

        public static string CachedString1374() {
            return cache[1374] ?? eat(1374, 22762, 23);
        }

        /// <summary>
        /// Entries 1374 and 1375 both take 23 units, at 22762 and 22785. They are adjacent, not
        /// overlapping, and this one ends at 22808.
        /// </summary>
        public static string CachedString1375() {
            return cache[1375] ?? eat(1375, 22785, 23);
        }

        public static string CachedString1376() {
            return cache[1376] ?? eat(1376, 22808, 8);
        }

        /// <summary>
        /// Entries 1377 and 1378 take 12 units each: 22816 to 22828, then 22828 to 22840.
        /// </summary>
        public static string CachedString1377() {
            return cache[1377] ?? eat(1377, 22816, 12);
        }

        public static string CachedString1378() {
            return cache[1378] ?? eat(1378, 22828, 12);
        }

        /// <summary>
        /// First of three 17-unit entries (1379 to 1381). Their starts step 22840, 22857, 22874,
        /// and the run ends at 22891.
        /// </summary>
        public static string CachedString1379() {
            return cache[1379] ?? eat(1379, 22840, 17);
        }

        public static string CachedString1380() {
            return cache[1380] ?? eat(1380, 22857, 17);
        }

        public static string CachedString1381() {
            return cache[1381] ?? eat(1381, 22874, 17);
        }

        /// <summary>
        /// 37 units from 22891 to 22928, the only length of 37 in this span.
        /// </summary>
        public static string CachedString1382() {
            return cache[1382] ?? eat(1382, 22891, 37);
        }

        public static string CachedString1383() {
            return cache[1383] ?? eat(1383, 22928, 10);
        }

        public static string CachedString1384() {
            return cache[1384] ?? eat(1384, 22938, 11);
        }

        /// <summary>
        /// 9 units from 22949 end at 22958, the start of the 14-unit entry 1386.
        /// </summary>
        public static string CachedString1385() {
            return cache[1385] ?? eat(1385, 22949, 9);
        }

        public static string CachedString1386() {
            return cache[1386] ?? eat(1386, 22958, 14);
        }

        public static string CachedString1387() {
            return cache[1387] ?? eat(1387, 22972, 12);
        }

        public static string CachedString1388() {
            return cache[1388] ?? eat(1388, 22984, 7);
        }

        public static string CachedString1389() {
            return cache[1389] ?? eat(1389, 22991, 16);
        }

        /// <summary>
        /// 7 units from 23007 end at 23014. A slot left null makes every call to this accessor go
        /// through eat again.
        /// </summary>
        public static string CachedString1390() {
            return cache[1390] ?? eat(1390, 23007, 7);
        }

        public static string CachedString1391() {
            return cache[1391] ?? eat(1391, 23014, 17);
        }

        public static string CachedString1392() {
            return cache[1392] ?? eat(1392, 23031, 7);
        }

        /// <summary>
        /// 13 units from 23038 reach 23051, the start of two 15-unit entries.
        /// </summary>
        public static string CachedString1393() {
            return cache[1393] ?? eat(1393, 23038, 13);
        }

        /// <summary>
        /// Entries 1394 and 1395 each take 15 units: 23051 to 23066, then 23066 to 23081.
        /// </summary>
        public static string CachedString1394() {
            return cache[1394] ?? eat(1394, 23051, 15);
        }

        public static string CachedString1395() {
            return cache[1395] ?? eat(1395, 23066, 15);
        }

        public static string CachedString1396() {
            return cache[1396] ?? eat(1396, 23081, 11);
        }

        /// <summary>
        /// 6 units from 23092 end at 23098, where 1398 takes 8.
        /// </summary>
        public static string CachedString1397() {
            return cache[1397] ?? eat(1397, 23092, 6);
        }

        public static string CachedString1398() {
            return cache[1398] ?? eat(1398, 23098, 8);
        }

        public static string CachedString1399() {
            return cache[1399] ?? eat(1399, 23106, 14);
        }

        /// <summary>
        /// Index 1400 reads slot 1400 and, on a null slot, takes 12 units at 23120, ending at
        /// 23132.
        /// </summary>
        public static string CachedString1400() {
            return cache[1400] ?? eat(1400, 23120, 12);
        }

        /// <summary>
        /// 5 units from 23132 to 23137.
        /// </summary>
        public static string CachedString1401() {
            return cache[1401] ?? eat(1401, 23132, 5);
        }

        public static string CachedString1402() {
            return cache[1402] ?? eat(1402, 23137, 8);
        }

        public static string CachedString1403() {
            return cache[1403] ?? eat(1403, 23145, 9);
        }

        /// <summary>
        /// The longest length in this span: 90 units from 23154 to 23244, where 1405 starts.
        /// </summary>
        public static string CachedString1404() {
            return cache[1404] ?? eat(1404, 23154, 90);
        }

        /// <summary>
        /// 15 units from 23244, right after the 90-unit entry, ending at 23259.
        /// </summary>
        public static string CachedString1405() {
            return cache[1405] ?? eat(1405, 23244, 15);
        }

        public static string CachedString1406() {
            return cache[1406] ?? eat(1406, 23259, 13);
        }

        public static string CachedString1407() {
            return cache[1407] ?? eat(1407, 23272, 12);
        }

        public static string CachedString1408() {
            return cache[1408] ?? eat(1408, 23284, 8);
        }

        /// <summary>
        /// 5 units at 23292 end at 23297, the start of the 8-unit entry 1410.
        /// </summary>
        public static string CachedString1409() {
            return cache[1409] ?? eat(1409, 23292, 5);
        }

        public static string CachedString1410() {
            return cache[1410] ?? eat(1410, 23297, 8);
        }

        public static string CachedString1411() {
            return cache[1411] ?? eat(1411, 23305, 13);
        }

        public static string CachedString1412() {
            return cache[1412] ?? eat(1412, 23318, 17);
        }

        /// <summary>
        /// 15 units from 23335 reach 23350.
        /// </summary>
        public static string CachedString1413() {
            return cache[1413] ?? eat(1413, 23335, 15);
        }

        public static string CachedString1414() {
            return cache[1414] ?? eat(1414, 23350, 8);
        }

        public static string CachedString1415() {
            return cache[1415] ?? eat(1415, 23358, 17);
        }

        /// <summary>
        /// 5 units at 23375, reaching 23380.
        /// </summary>
        public static string CachedString1416() {
            return cache[1416] ?? eat(1416, 23375, 5);
        }

        /// <summary>
        /// Entries 1417 and 1418 take 14 units each, from 23380 through 23394 to 23408.
        /// </summary>
        public static string CachedString1417() {
            return cache[1417] ?? eat(1417, 23380, 14);
        }

        public static string CachedString1418() {
            return cache[1418] ?? eat(1418, 23394, 14);
        }

        public static string CachedString1419() {
            return cache[1419] ?? eat(1419, 23408, 8);
        }

        /// <summary>
        /// 5 units from 23416 to 23421.
        /// </summary>
        public static string CachedString1420() {
            return cache[1420] ?? eat(1420, 23416, 5);
        }

        public static string CachedString1421() {
            return cache[1421] ?? eat(1421, 23421, 9);
        }

        public static string CachedString1422() {
            return cache[1422] ?? eat(1422, 23430, 11);
        }

        public static string CachedString1423() {
            return cache[1423] ?? eat(1423, 23441, 17);
        }

        /// <summary>
        /// 19 units from 23458 end at 23477, where 1425 takes 15.
        /// </summary>
        public static string CachedString1424() {
            return cache[1424] ?? eat(1424, 23458, 19);
        }

        public static string CachedString1425() {
            return cache[1425] ?? eat(1425, 23477, 15);
        }

        public static string CachedString1426() {
            return cache[1426] ?? eat(1426, 23492, 13);
        }

        public static string CachedString1427() {
            return cache[1427] ?? eat(1427, 23505, 12);
        }

        public static string CachedString1428() {
            return cache[1428] ?? eat(1428, 23517, 5);
        }

        /// <summary>
        /// 16 units from 23522 to 23538.
        /// </summary>
        public static string CachedString1429() {
            return cache[1429] ?? eat(1429, 23522, 16);
        }

        public static string CachedString1430() {
            return cache[1430] ?? eat(1430, 23538, 9);
        }

        public static string CachedString1431() {
            return cache[1431] ?? eat(1431, 23547, 14);
        }

        /// <summary>
        /// 7 units from 23561 to 23568.
        /// </summary>
        public static string CachedString1432() {
            return cache[1432] ?? eat(1432, 23561, 7);
        }

        public static string CachedString1433() {
            return cache[1433] ?? eat(1433, 23568, 10);
        }

        public static string CachedString1434() {
            return cache[1434] ?? eat(1434, 23578, 12);
        }

        /// <summary>
        /// 16 units from 23590, then 18 for 1436 from 23606, so the next start is 23624.
        /// </summary>
        public static string CachedString1435() {
            return cache[1435] ?? eat(1435, 23590, 16);
        }

        public static string CachedString1436() {
            return cache[1436] ?? eat(1436, 23606, 18);
        }

        public static string CachedString1437() {
            return cache[1437] ?? eat(1437, 23624, 8);
        }

        public static string CachedString1438() {
            return cache[1438] ?? eat(1438, 23632, 5);
        }

        public static string CachedString1439() {
            return cache[1439] ?? eat(1439, 23637, 13);
        }

        /// <summary>
        /// Entries 1440 and 1441 take 10 units each: 23650 to 23660, then 23660 to 23670.
        /// </summary>
        public static string CachedString1440() {
            return cache[1440] ?? eat(1440, 23650, 10);
        }

        public static string CachedString1441() {
            return cache[1441] ?? eat(1441, 23660, 10);
        }

        /// <summary>
        /// Entries 1442 and 1443 take 17 units each, stepping 23670, 23687, 23704.
        /// </summary>
        public static string CachedString1442() {
            return cache[1442] ?? eat(1442, 23670, 17);
        }

        public static string CachedString1443() {
            return cache[1443] ?? eat(1443, 23687, 17);
        }

        public static string CachedString1444() {
            return cache[1444] ?? eat(1444, 23704, 8);
        }

        /// <summary>
        /// 5 units from 23712 to 23717.
        /// </summary>
        public static string CachedString1445() {
            return cache[1445] ?? eat(1445, 23712, 5);
        }

        public static string CachedString1446() {
            return cache[1446] ?? eat(1446, 23717, 17);
        }

        public static string CachedString1447() {
            return cache[1447] ?? eat(1447, 23734, 10);
        }

        /// <summary>
        /// 5 units from 23744 end at 23749, where two 13-unit entries begin.
        /// </summary>
        public static string CachedString1448() {
            return cache[1448] ?? eat(1448, 23744, 5);
        }

        /// <summary>
        /// 1449 and 1450 each take 13 units, from 23749 to 23762 and then to 23775.
        /// </summary>
        public static string CachedString1449() {
            return cache[1449] ?? eat(1449, 23749, 13);
        }

        public static string CachedString1450() {
            return cache[1450] ?? eat(1450, 23762, 13);
        }

        public static string CachedString1451() {
            return cache[1451] ?? eat(1451, 23775, 10);
        }

        public static string CachedString1452() {
            return cache[1452] ?? eat(1452, 23785, 7);
        }

        public static string CachedString1453() {
            return cache[1453] ?? eat(1453, 23792, 14);
        }

        public static string CachedString1454() {
            return cache[1454] ?? eat(1454, 23806, 12);
        }

        /// <summary>
        /// Entries 1455 and 1456 take 17 units each: 23818, 23835, and then 23852.
        /// </summary>
        public static string CachedString1455() {
            return cache[1455] ?? eat(1455, 23818, 17);
        }

        public static string CachedString1456() {
            return cache[1456] ?? eat(1456, 23835, 17);
        }

        /// <summary>
        /// Two single-unit entries sit back to back: 1457 at 23852 and 1458 at 23853, and 1459
        /// starts at 23854.
        /// </summary>
        public static string CachedString1457() {
            return cache[1457] ?? eat(1457, 23852, 1);
        }

        /// <summary>
        /// Length 1 at 23853. Only a null slot 1458 leads to eat.
        /// </summary>
        public static string CachedString1458() {
            return cache[1458] ?? eat(1458, 23853, 1);
        }

        public static string CachedString1459() {
            return cache[1459] ?? eat(1459, 23854, 12);
        }

        public static string CachedString1460() {
            return cache[1460] ?? eat(1460, 23866, 10);
        }

        /// <summary>
        /// 23 units from 23876 end at 23899, where 1462 takes 21.
        /// </summary>
        public static string CachedString1461() {
            return cache[1461] ?? eat(1461, 23876, 23);
        }

        public static string CachedString1462() {
            return cache[1462] ?? eat(1462, 23899, 21);
        }

        public static string CachedString1463() {
            return cache[1463] ?? eat(1463, 23920, 18);
        }

        public static string CachedString1464() {
            return cache[1464] ?? eat(1464, 23938, 9);
        }

        public static string CachedString1465() {
            return cache[1465] ?? eat(1465, 23947, 16);
        }

        public static string CachedString1466() {
            return cache[1466] ?? eat(1466, 23963, 15);
        }

        /// <summary>
        /// 49 units from 23978 to 24027, the only length of 49 here.
        /// </summary>
        public static string CachedString1467() {
            return cache[1467] ?? eat(1467, 23978, 49);
        }

        public static string CachedString1468() {
            return cache[1468] ?? eat(1468, 24027, 15);
        }

        /// <summary>
        /// 5 units from 24042 to 24047.
        /// </summary>
        public static string CachedString1469() {
            return cache[1469] ?? eat(1469, 24042, 5);
        }

        public static string CachedString1470() {
            return cache[1470] ?? eat(1470, 24047, 13);
        }

        public static string CachedString1471() {
            return cache[1471] ?? eat(1471, 24060, 11);
        }

        public static string CachedString1472() {
            return cache[1472] ?? eat(1472, 24071, 16);
        }

        public static string CachedString1473() {
            return cache[1473] ?? eat(1473, 24087, 8);
        }

        /// <summary>
        /// 19 units from 24095 end at 24114, the start of a 76-unit entry.
        /// </summary>
        public static string CachedString1474() {
            return cache[1474] ?? eat(1474, 24095, 19);
        }

        /// <summary>
        /// 76 units from 24114 to 24190.
        /// </summary>
        public static string CachedString1475() {
            return cache[1475] ?? eat(1475, 24114, 76);
        }

        public static string CachedString1476() {
            return cache[1476] ?? eat(1476, 24190, 13);
        }

        public static string CachedString1477() {
            return cache[1477] ?? eat(1477, 24203, 7);
        }

        public static string CachedString1478() {
            return cache[1478] ?? eat(1478, 24210, 11);
        }

        /// <summary>
        /// 9 units from 24221 to 24230.
        /// </summary>
        public static string CachedString1479() {
            return cache[1479] ?? eat(1479, 24221, 9);
        }

        public static string CachedString1480() {
            return cache[1480] ?? eat(1480, 24230, 16);
        }

        public static string CachedString1481() {
            return cache[1481] ?? eat(1481, 24246, 14);
        }

        /// <summary>
        /// A single unit at 24260, followed by 1483 at 24261.
        /// </summary>
        public static string CachedString1482() {
            return cache[1482] ?? eat(1482, 24260, 1);
        }

        public static string CachedString1483() {
            return cache[1483] ?? eat(1483, 24261, 9);
        }

        public static string CachedString1484() {
            return cache[1484] ?? eat(1484, 24270, 10);
        }

        public static string CachedString1485() {
            return cache[1485] ?? eat(1485, 24280, 13);
        }

        public static string CachedString1486() {
            return cache[1486] ?? eat(1486, 24293, 9);
        }

        /// <summary>
        /// 19 units from 24302 to 24321.
        /// </summary>
        public static string CachedString1487() {
            return cache[1487] ?? eat(1487, 24302, 19);
        }

        public static string CachedString1488() {
            return cache[1488] ?? eat(1488, 24321, 13);
        }

        public static string CachedString1489() {
            return cache[1489] ?? eat(1489, 24334, 7);
        }

        public static string CachedString1490() {
            return cache[1490] ?? eat(1490, 24341, 13);
        }

        public static string CachedString1491() {
            return cache[1491] ?? eat(1491, 24354, 11);
        }

        /// <summary>
        /// Entries 1492 and 1493 both take 7 units: 24365 to 24372, then 24372 to 24379.
        /// </summary>
        public static string CachedString1492() {
            return cache[1492] ?? eat(1492, 24365, 7);
        }

        public static string CachedString1493() {
            return cache[1493] ?? eat(1493, 24372, 7);
        }

        public static string CachedString1494() {
            return cache[1494] ?? eat(1494, 24379, 9);
        }

        public static string CachedString1495() {
            return cache[1495] ?? eat(1495, 24388, 16);
        }

        public static string CachedString1496() {
            return cache[1496] ?? eat(1496, 24404, 13);
        }

        public static string CachedString1497() {
            return cache[1497] ?? eat(1497, 24417, 7);
        }

        /// <summary>
        /// 4 units at 24424, ending at 24428.
        /// </summary>
        public static string CachedString1498() {
            return cache[1498] ?? eat(1498, 24424, 4);
        }

        public static string CachedString1499() {
            return cache[1499] ?? eat(1499, 24428, 18);
        }

        /// <summary>
        /// 27 units from 24446 to 24473. Entry 1714 has the same length at 27129.
        /// </summary>
        public static string CachedString1500() {
            return cache[1500] ?? eat(1500, 24446, 27);
        }

        /// <summary>
        /// 4 units from 24473 to 24477.
        /// </summary>
        public static string CachedString1501() {
            return cache[1501] ?? eat(1501, 24473, 4);
        }

        public static string CachedString1502() {
            return cache[1502] ?? eat(1502, 24477, 14);
        }

        public static string CachedString1503() {
            return cache[1503] ?? eat(1503, 24491, 5);
        }

        public static string CachedString1504() {
            return cache[1504] ?? eat(1504, 24496, 16);
        }

        /// <summary>
        /// 7 units from 24512 end at 24519.
        /// </summary>
        public static string CachedString1505() {
            return cache[1505] ?? eat(1505, 24512, 7);
        }

        public static string CachedString1506() {
            return cache[1506] ?? eat(1506, 24519, 10);
        }

        public static string CachedString1507() {
            return cache[1507] ?? eat(1507, 24529, 12);
        }

        public static string CachedString1508() {
            return cache[1508] ?? eat(1508, 24541, 10);
        }

        /// <summary>
        /// 3 units from 24551 to 24554.
        /// </summary>
        public static string CachedString1509() {
            return cache[1509] ?? eat(1509, 24551, 3);
        }

        public static string CachedString1510() {
            return cache[1510] ?? eat(1510, 24554, 10);
        }

        public static string CachedString1511() {
            return cache[1511] ?? eat(1511, 24564, 8);
        }

        public static string CachedString1512() {
            return cache[1512] ?? eat(1512, 24572, 12);
        }

        public static string CachedString1513() {
            return cache[1513] ?? eat(1513, 24584, 10);
        }

        public static string CachedString1514() {
            return cache[1514] ?? eat(1514, 24594, 7);
        }

        public static string CachedString1515() {
            return cache[1515] ?? eat(1515, 24601, 14);
        }

        /// <summary>
        /// Entries 1516 and 1517 take 8 units each, from 24615 to 24623 and then to 24631.
        /// </summary>
        public static string CachedString1516() {
            return cache[1516] ?? eat(1516, 24615, 8);
        }

        public static string CachedString1517() {
            return cache[1517] ?? eat(1517, 24623, 8);
        }

        /// <summary>
        /// Entries 1518 and 1519 take 13 units each, from 24631 to 24644 and then to 24657.
        /// </summary>
        public static string CachedString1518() {
            return cache[1518] ?? eat(1518, 24631, 13);
        }

        public static string CachedString1519() {
            return cache[1519] ?? eat(1519, 24644, 13);
        }

        /// <summary>
        /// 19 units from 24657, then 20 for 1521 from 24676, so 1522 starts at 24696.
        /// </summary>
        public static string CachedString1520() {
            return cache[1520] ?? eat(1520, 24657, 19);
        }

        public static string CachedString1521() {
            return cache[1521] ?? eat(1521, 24676, 20);
        }

        public static string CachedString1522() {
            return cache[1522] ?? eat(1522, 24696, 18);
        }

        public static string CachedString1523() {
            return cache[1523] ?? eat(1523, 24714, 16);
        }

        public static string CachedString1524() {
            return cache[1524] ?? eat(1524, 24730, 13);
        }

        public static string CachedString1525() {
            return cache[1525] ?? eat(1525, 24743, 11);
        }

        public static string CachedString1526() {
            return cache[1526] ?? eat(1526, 24754, 19);
        }

        /// <summary>
        /// 45 units from 24773 to 24818. Entry 1529 repeats the length at 24836.
        /// </summary>
        public static string CachedString1527() {
            return cache[1527] ?? eat(1527, 24773, 45);
        }

        public static string CachedString1528() {
            return cache[1528] ?? eat(1528, 24818, 18);
        }

        /// <summary>
        /// 45 units from 24836 end at 24881, after the 18-unit entry 1528 sits between the two 45s.
        /// </summary>
        public static string CachedString1529() {
            return cache[1529] ?? eat(1529, 24836, 45);
        }

        public static string CachedString1530() {
            return cache[1530] ?? eat(1530, 24881, 19);
        }

        public static string CachedString1531() {
            return cache[1531] ?? eat(1531, 24900, 7);
        }

        public static string CachedString1532() {
            return cache[1532] ?? eat(1532, 24907, 18);
        }

        public static string CachedString1533() {
            return cache[1533] ?? eat(1533, 24925, 16);
        }

        public static string CachedString1534() {
            return cache[1534] ?? eat(1534, 24941, 10);
        }

        public static string CachedString1535() {
            return cache[1535] ?? eat(1535, 24951, 11);
        }

        public static string CachedString1536() {
            return cache[1536] ?? eat(1536, 24962, 11);
        }

        /// <summary>
        /// 12 units from 24973 to 24985.
        /// </summary>
        public static string CachedString1537() {
            return cache[1537] ?? eat(1537, 24973, 12);
        }

        public static string CachedString1538() {
            return cache[1538] ?? eat(1538, 24985, 11);
        }

        public static string CachedString1539() {
            return cache[1539] ?? eat(1539, 24996, 12);
        }

        /// <summary>
        /// 12 units from 25008 to 25020.
        /// </summary>
        public static string CachedString1540() {
            return cache[1540] ?? eat(1540, 25008, 12);
        }

        public static string CachedString1541() {
            return cache[1541] ?? eat(1541, 25020, 13);
        }

        public static string CachedString1542() {
            return cache[1542] ?? eat(1542, 25033, 12);
        }

        public static string CachedString1543() {
            return cache[1543] ?? eat(1543, 25045, 13);
        }

        public static string CachedString1544() {
            return cache[1544] ?? eat(1544, 25058, 13);
        }

        public static string CachedString1545() {
            return cache[1545] ?? eat(1545, 25071, 14);
        }

        /// <summary>
        /// 44 units from 25085 to 25129, a long entry among mostly short ones.
        /// </summary>
        public static string CachedString1546() {
            return cache[1546] ?? eat(1546, 25085, 44);
        }

        public static string CachedString1547() {
            return cache[1547] ?? eat(1547, 25129, 10);
        }

        public static string CachedString1548() {
            return cache[1548] ?? eat(1548, 25139, 7);
        }

        public static string CachedString1549() {
            return cache[1549] ?? eat(1549, 25146, 14);
        }

        /// <summary>
        /// 14 units from 25160 to 25174.
        /// </summary>
        public static string CachedString1550() {
            return cache[1550] ?? eat(1550, 25160, 14);
        }

        public static string CachedString1551() {
            return cache[1551] ?? eat(1551, 25174, 12);
        }

        public static string CachedString1552() {
            return cache[1552] ?? eat(1552, 25186, 11);
        }

        public static string CachedString1553() {
            return cache[1553] ?? eat(1553, 25197, 8);
        }

        public static string CachedString1554() {
            return cache[1554] ?? eat(1554, 25205, 14);
        }

        public static string CachedString1555() {
            return cache[1555] ?? eat(1555, 25219, 14);
        }

        public static string CachedString1556() {
            return cache[1556] ?? eat(1556, 25233, 12);
        }

        public static string CachedString1557() {
            return cache[1557] ?? eat(1557, 25245, 13);
        }

        public static string CachedString1558() {
            return cache[1558] ?? eat(1558, 25258, 11);
        }

        /// <summary>
        /// 2 units at 25269, so the next start is 25271.
        /// </summary>
        public static string CachedString1559() {
            return cache[1559] ?? eat(1559, 25269, 2);
        }

        /// <summary>
        /// Entries 1560 and 1561 take 10 units each: 25271, 25281, and then 25291.
        /// </summary>
        public static string CachedString1560() {
            return cache[1560] ?? eat(1560, 25271, 10);
        }

        public static string CachedString1561() {
            return cache[1561] ?? eat(1561, 25281, 10);
        }

        public static string CachedString1562() {
            return cache[1562] ?? eat(1562, 25291, 11);
        }

        public static string CachedString1563() {
            return cache[1563] ?? eat(1563, 25302, 13);
        }

        /// <summary>
        /// 21 units from 25315, then 20 for 1565 from 25336, so the single-unit entry 1566 starts
        /// at 25356.
        /// </summary>
        public static string CachedString1564() {
            return cache[1564] ?? eat(1564, 25315, 21);
        }

        public static string CachedString1565() {
            return cache[1565] ?? eat(1565, 25336, 20);
        }

        /// <summary>
        /// A single unit at 25356, with 1567 starting at 25357.
        /// </summary>
        public static string CachedString1566() {
            return cache[1566] ?? eat(1566, 25356, 1);
        }

        public static string CachedString1567() {
            return cache[1567] ?? eat(1567, 25357, 8);
        }

        public static string CachedString1568() {
            return cache[1568] ?? eat(1568, 25365, 5);
        }

        public static string CachedString1569() {
            return cache[1569] ?? eat(1569, 25370, 14);
        }

        public static string CachedString1570() {
            return cache[1570] ?? eat(1570, 25384, 11);
        }

        public static string CachedString1571() {
            return cache[1571] ?? eat(1571, 25395, 14);
        }

        public static string CachedString1572() {
            return cache[1572] ?? eat(1572, 25409, 12);
        }

        public static string CachedString1573() {
            return cache[1573] ?? eat(1573, 25421, 9);
        }

        public static string CachedString1574() {
            return cache[1574] ?? eat(1574, 25430, 11);
        }

        public static string CachedString1575() {
            return cache[1575] ?? eat(1575, 25441, 8);
        }

        public static string CachedString1576() {
            return cache[1576] ?? eat(1576, 25449, 8);
        }

        public static string CachedString1577() {
            return cache[1577] ?? eat(1577, 25457, 10);
        }

        public static string CachedString1578() {
            return cache[1578] ?? eat(1578, 25467, 7);
        }

        public static string CachedString1579() {
            return cache[1579] ?? eat(1579, 25474, 9);
        }

        /// <summary>
        /// 28 units from 25483 to 25511. Entry 1661 shares this length.
        /// </summary>
        public static string CachedString1580() {
            return cache[1580] ?? eat(1580, 25483, 28);
        }

        public static string CachedString1581() {
            return cache[1581] ?? eat(1581, 25511, 9);
        }

        public static string CachedString1582() {
            return cache[1582] ?? eat(1582, 25520, 9);
        }

        public static string CachedString1583() {
            return cache[1583] ?? eat(1583, 25529, 8);
        }

        public static string CachedString1584() {
            return cache[1584] ?? eat(1584, 25537, 8);
        }

        public static string CachedString1585() {
            return cache[1585] ?? eat(1585, 25545, 10);
        }

        public static string CachedString1586() {
            return cache[1586] ?? eat(1586, 25555, 7);
        }

        public static string CachedString1587() {
            return cache[1587] ?? eat(1587, 25562, 12);
        }

        public static string CachedString1588() {
            return cache[1588] ?? eat(1588, 25574, 12);
        }

        public static string CachedString1589() {
            return cache[1589] ?? eat(1589, 25586, 9);
        }

        /// <summary>
        /// Entries 1590 and 1591 take 14 units each, from 25595 to 25609 and then to 25623.
        /// </summary>
        public static string CachedString1590() {
            return cache[1590] ?? eat(1590, 25595, 14);
        }

        public static string CachedString1591() {
            return cache[1591] ?? eat(1591, 25609, 14);
        }

        public static string CachedString1592() {
            return cache[1592] ?? eat(1592, 25623, 8);
        }

        public static string CachedString1593() {
            return cache[1593] ?? eat(1593, 25631, 5);
        }

        public static string CachedString1594() {
            return cache[1594] ?? eat(1594, 25636, 9);
        }

        public static string CachedString1595() {
            return cache[1595] ?? eat(1595, 25645, 8);
        }

        public static string CachedString1596() {
            return cache[1596] ?? eat(1596, 25653, 9);
        }

        public static string CachedString1597() {
            return cache[1597] ?? eat(1597, 25662, 6);
        }

        public static string CachedString1598() {
            return cache[1598] ?? eat(1598, 25668, 11);
        }

        public static string CachedString1599() {
            return cache[1599] ?? eat(1599, 25679, 13);
        }

        /// <summary>
        /// 11 units from 25692 to 25703.
        /// </summary>
        public static string CachedString1600() {
            return cache[1600] ?? eat(1600, 25692, 11);
        }

        public static string CachedString1601() {
            return cache[1601] ?? eat(1601, 25703, 12);
        }

        public static string CachedString1602() {
            return cache[1602] ?? eat(1602, 25715, 11);
        }

        public static string CachedString1603() {
            return cache[1603] ?? eat(1603, 25726, 13);
        }

        public static string CachedString1604() {
            return cache[1604] ?? eat(1604, 25739, 12);
        }

        public static string CachedString1605() {
            return cache[1605] ?? eat(1605, 25751, 8);
        }

        public static string CachedString1606() {
            return cache[1606] ?? eat(1606, 25759, 5);
        }

        /// <summary>
        /// 17 units from 25764 to 25781.
        /// </summary>
        public static string CachedString1607() {
            return cache[1607] ?? eat(1607, 25764, 17);
        }

        public static string CachedString1608() {
            return cache[1608] ?? eat(1608, 25781, 15);
        }

        public static string CachedString1609() {
            return cache[1609] ?? eat(1609, 25796, 18);
        }

        public static string CachedString1610() {
            return cache[1610] ?? eat(1610, 25814, 16);
        }

        /// <summary>
        /// 19 units from 25830 to 25849.
        /// </summary>
        public static string CachedString1611() {
            return cache[1611] ?? eat(1611, 25830, 19);
        }

        public static string CachedString1612() {
            return cache[1612] ?? eat(1612, 25849, 18);
        }

        public static string CachedString1613() {
            return cache[1613] ?? eat(1613, 25867, 16);
        }

        public static string CachedString1614() {
            return cache[1614] ?? eat(1614, 25883, 15);
        }

        public static string CachedString1615() {
            return cache[1615] ?? eat(1615, 25898, 9);
        }

        /// <summary>
        /// 6 units from 25907 to 25913.
        /// </summary>
        public static string CachedString1616() {
            return cache[1616] ?? eat(1616, 25907, 6);
        }

        public static string CachedString1617() {
            return cache[1617] ?? eat(1617, 25913, 9);
        }

        public static string CachedString1618() {
            return cache[1618] ?? eat(1618, 25922, 12);
        }

        /// <summary>
        /// 54 units from 25934 to 25988.
        /// </summary>
        public static string CachedString1619() {
            return cache[1619] ?? eat(1619, 25934, 54);
        }

        public static string CachedString1620() {
            return cache[1620] ?? eat(1620, 25988, 16);
        }

        public static string CachedString1621() {
            return cache[1621] ?? eat(1621, 26004, 6);
        }

        public static string CachedString1622() {
            return cache[1622] ?? eat(1622, 26010, 7);
        }

        public static string CachedString1623() {
            return cache[1623] ?? eat(1623, 26017, 10);
        }

        public static string CachedString1624() {
            return cache[1624] ?? eat(1624, 26027, 11);
        }

        public static string CachedString1625() {
            return cache[1625] ?? eat(1625, 26038, 10);
        }

        /// <summary>
        /// 35 units from 26048 to 26083.
        /// </summary>
        public static string CachedString1626() {
            return cache[1626] ?? eat(1626, 26048, 35);
        }

        public static string CachedString1627() {
            return cache[1627] ?? eat(1627, 26083, 8);
        }

        public static string CachedString1628() {
            return cache[1628] ?? eat(1628, 26091, 14);
        }

        public static string CachedString1629() {
            return cache[1629] ?? eat(1629, 26105, 13);
        }

        /// <summary>
        /// 4 units from 26118 to 26122.
        /// </summary>
        public static string CachedString1630() {
            return cache[1630] ?? eat(1630, 26118, 4);
        }

        public static string CachedString1631() {
            return cache[1631] ?? eat(1631, 26122, 6);
        }

        public static string CachedString1632() {
            return cache[1632] ?? eat(1632, 26128, 5);
        }

        public static string CachedString1633() {
            return cache[1633] ?? eat(1633, 26133, 8);
        }

        public static string CachedString1634() {
            return cache[1634] ?? eat(1634, 26141, 7);
        }

        /// <summary>
        /// 4 units from 26148 to 26152.
        /// </summary>
        public static string CachedString1635() {
            return cache[1635] ?? eat(1635, 26148, 4);
        }

        public static string CachedString1636() {
            return cache[1636] ?? eat(1636, 26152, 7);
        }

        public static string CachedString1637() {
            return cache[1637] ?? eat(1637, 26159, 7);
        }

        public static string CachedString1638() {
            return cache[1638] ?? eat(1638, 26166, 12);
        }

        public static string CachedString1639() {
            return cache[1639] ?? eat(1639, 26178, 9);
        }

        public static string CachedString1640() {
            return cache[1640] ?? eat(1640, 26187, 9);
        }

        public static string CachedString1641() {
            return cache[1641] ?? eat(1641, 26196, 10);
        }

        public static string CachedString1642() {
            return cache[1642] ?? eat(1642, 26206, 14);
        }

        public static string CachedString1643() {
            return cache[1643] ?? eat(1643, 26220, 12);
        }

        public static string CachedString1644() {
            return cache[1644] ?? eat(1644, 26232, 13);
        }

        public static string CachedString1645() {
            return cache[1645] ?? eat(1645, 26245, 13);
        }

        public static string CachedString1646() {
            return cache[1646] ?? eat(1646, 26258, 9);
        }

        /// <summary>
        /// Entries 1647 to 1649 take 6 units each, with starts 26267, 26273, 26279, and the next
        /// entry starts at 26285.
        /// </summary>
        public static string CachedString1647() {
            return cache[1647] ?? eat(1647, 26267, 6);
        }

        public static string CachedString1648() {
            return cache[1648] ?? eat(1648, 26273, 6);
        }

        public static string CachedString1649() {
            return cache[1649] ?? eat(1649, 26279, 6);
        }

        public static string CachedString1650() {
            return cache[1650] ?? eat(1650, 26285, 5);
        }

        /// <summary>
        /// 23 units from 26290 to 26313.
        /// </summary>
        public static string CachedString1651() {
            return cache[1651] ?? eat(1651, 26290, 23);
        }

        public static string CachedString1652() {
            return cache[1652] ?? eat(1652, 26313, 15);
        }

        public static string CachedString1653() {
            return cache[1653] ?? eat(1653, 26328, 19);
        }

        public static string CachedString1654() {
            return cache[1654] ?? eat(1654, 26347, 14);
        }

        public static string CachedString1655() {
            return cache[1655] ?? eat(1655, 26361, 11);
        }

        public static string CachedString1656() {
            return cache[1656] ?? eat(1656, 26372, 12);
        }

        /// <summary>
        /// 22 units from 26384 to 26406.
        /// </summary>
        public static string CachedString1657() {
            return cache[1657] ?? eat(1657, 26384, 22);
        }

        public static string CachedString1658() {
            return cache[1658] ?? eat(1658, 26406, 12);
        }

        public static string CachedString1659() {
            return cache[1659] ?? eat(1659, 26418, 13);
        }

        public static string CachedString1660() {
            return cache[1660] ?? eat(1660, 26431, 8);
        }

        /// <summary>
        /// 28 units from 26439 end at 26467.
        /// </summary>
        public static string CachedString1661() {
            return cache[1661] ?? eat(1661, 26439, 28);
        }

        public static string CachedString1662() {
            return cache[1662] ?? eat(1662, 26467, 11);
        }

        public static string CachedString1663() {
            return cache[1663] ?? eat(1663, 26478, 8);
        }

        public static string CachedString1664() {
            return cache[1664] ?? eat(1664, 26486, 16);
        }

        public static string CachedString1665() {
            return cache[1665] ?? eat(1665, 26502, 11);
        }

        public static string CachedString1666() {
            return cache[1666] ?? eat(1666, 26513, 15);
        }

        public static string CachedString1667() {
            return cache[1667] ?? eat(1667, 26528, 8);
        }

        public static string CachedString1668() {
            return cache[1668] ?? eat(1668, 26536, 9);
        }

        public static string CachedString1669() {
            return cache[1669] ?? eat(1669, 26545, 6);
        }

        public static string CachedString1670() {
            return cache[1670] ?? eat(1670, 26551, 10);
        }

        public static string CachedString1671() {
            return cache[1671] ?? eat(1671, 26561, 8);
        }

        public static string CachedString1672() {
            return cache[1672] ?? eat(1672, 26569, 14);
        }

        /// <summary>
        /// 3 units from 26583 to 26586.
        /// </summary>
        public static string CachedString1673() {
            return cache[1673] ?? eat(1673, 26583, 3);
        }

        public static string CachedString1674() {
            return cache[1674] ?? eat(1674, 26586, 17);
        }

        public static string CachedString1675() {
            return cache[1675] ?? eat(1675, 26603, 6);
        }

        public static string CachedString1676() {
            return cache[1676] ?? eat(1676, 26609, 13);
        }

        public static string CachedString1677() {
            return cache[1677] ?? eat(1677, 26622, 5);
        }

        public static string CachedString1678() {
            return cache[1678] ?? eat(1678, 26627, 17);
        }

        public static string CachedString1679() {
            return cache[1679] ?? eat(1679, 26644, 9);
        }

        /// <summary>
        /// 2 units at 26653, and 1681 starts at 26655.
        /// </summary>
        public static string CachedString1680() {
            return cache[1680] ?? eat(1680, 26653, 2);
        }

        /// <summary>
        /// 22 units from 26655 to 26677.
        /// </summary>
        public static string CachedString1681() {
            return cache[1681] ?? eat(1681, 26655, 22);
        }

        /// <summary>
        /// One of the longest entries: 64 units from 26677 to 26741.
        /// </summary>
        public static string CachedString1682() {
            return cache[1682] ?? eat(1682, 26677, 64);
        }

        public static string CachedString1683() {
            return cache[1683] ?? eat(1683, 26741, 16);
        }

        public static string CachedString1684() {
            return cache[1684] ?? eat(1684, 26757, 14);
        }

        public static string CachedString1685() {
            return cache[1685] ?? eat(1685, 26771, 14);
        }

        public static string CachedString1686() {
            return cache[1686] ?? eat(1686, 26785, 20);
        }

        public static string CachedString1687() {
            return cache[1687] ?? eat(1687, 26805, 8);
        }

        public static string CachedString1688() {
            return cache[1688] ?? eat(1688, 26813, 7);
        }

        /// <summary>
        /// 4 units from 26820 to 26824.
        /// </summary>
        public static string CachedString1689() {
            return cache[1689] ?? eat(1689, 26820, 4);
        }

        public static string CachedString1690() {
            return cache[1690] ?? eat(1690, 26824, 10);
        }

        public static string CachedString1691() {
            return cache[1691] ?? eat(1691, 26834, 14);
        }

        public static string CachedString1692() {
            return cache[1692] ?? eat(1692, 26848, 10);
        }

        public static string CachedString1693() {
            return cache[1693] ?? eat(1693, 26858, 9);
        }

        public static string CachedString1694() {
            return cache[1694] ?? eat(1694, 26867, 8);
        }

        public static string CachedString1695() {
            return cache[1695] ?? eat(1695, 26875, 12);
        }

        public static string CachedString1696() {
            return cache[1696] ?? eat(1696, 26887, 8);
        }

        public static string CachedString1697() {
            return cache[1697] ?? eat(1697, 26895, 7);
        }

        public static string CachedString1698() {
            return cache[1698] ?? eat(1698, 26902, 5);
        }

        public static string CachedString1699() {
            return cache[1699] ?? eat(1699, 26907, 10);
        }

        public static string CachedString1700() {
            return cache[1700] ?? eat(1700, 26917, 14);
        }

        public static string CachedString1701() {
            return cache[1701] ?? eat(1701, 26931, 12);
        }

        public static string CachedString1702() {
            return cache[1702] ?? eat(1702, 26943, 17);
        }

        public static string CachedString1703() {
            return cache[1703] ?? eat(1703, 26960, 15);
        }

        /// <summary>
        /// 20 units from 26975 to 26995.
        /// </summary>
        public static string CachedString1704() {
            return cache[1704] ?? eat(1704, 26975, 20);
        }

        public static string CachedString1705() {
            return cache[1705] ?? eat(1705, 26995, 19);
        }

        public static string CachedString1706() {
            return cache[1706] ?? eat(1706, 27014, 12);
        }

        public static string CachedString1707() {
            return cache[1707] ?? eat(1707, 27026, 14);
        }

        public static string CachedString1708() {
            return cache[1708] ?? eat(1708, 27040, 11);
        }

        public static string CachedString1709() {
            return cache[1709] ?? eat(1709, 27051, 20);
        }

        public static string CachedString1710() {
            return cache[1710] ?? eat(1710, 27071, 13);
        }

        public static string CachedString1711() {
            return cache[1711] ?? eat(1711, 27084, 11);
        }

        public static string CachedString1712() {
            return cache[1712] ?? eat(1712, 27095, 16);
        }

        public static string CachedString1713() {
            return cache[1713] ?? eat(1713, 27111, 18);
        }

        /// <summary>
        /// 27 units from 27129 end at 27156.
        /// </summary>
        public static string CachedString1714() {
            return cache[1714] ?? eat(1714, 27129, 27);
        }

        /// <summary>
        /// 3 units from 27156 to 27159.
        /// </summary>
        public static string CachedString1715() {
            return cache[1715] ?? eat(1715, 27156, 3);
        }

        public static string CachedString1716() {
            return cache[1716] ?? eat(1716, 27159, 9);
        }

        public static string CachedString1717() {
            return cache[1717] ?? eat(1717, 27168, 8);
        }

        public static string CachedString1718() {
            return cache[1718] ?? eat(1718, 27176, 14);
        }

        public static string CachedString1719() {
            return cache[1719] ?? eat(1719, 27190, 7);
        }

        public static string CachedString1720() {
            return cache[1720] ?? eat(1720, 27197, 14);
        }

        public static string CachedString1721() {
            return cache[1721] ?? eat(1721, 27211, 12);
        }

        public static string CachedString1722() {
            return cache[1722] ?? eat(1722, 27223, 7);
        }

        /// <summary>
        /// 4 units from 27230 to 27234.
        /// </summary>
        public static string CachedString1723() {
            return cache[1723] ?? eat(1723, 27230, 4);
        }

        public static string CachedString1724() {
            return cache[1724] ?? eat(1724, 27234, 13);
        }

        public static string CachedString1725() {
            return cache[1725] ?? eat(1725, 27247, 11);
        }

        public static string CachedString1726() {
            return cache[1726] ?? eat(1726, 27258, 10);
        }

        public static string CachedString1727() {
            return cache[1727] ?? eat(1727, 27268, 13);
        }

        public static string CachedString1728() {
            return cache[1728] ?? eat(1728, 27281, 11);
        }

        /// <summary>
        /// 6 units from 27292 to 27298.
        /// </summary>
        public static string CachedString1729() {
            return cache[1729] ?? eat(1729, 27292, 6);
        }

        public static string CachedString1730() {
            return cache[1730] ?? eat(1730, 27298, 8);
        }

        /// <summary>
        /// Entries 1731 and 1732 take 6 units each: 27306 to 27312, then 27312 to 27318.
        /// </summary>
        public static string CachedString1731() {
            return cache[1731] ?? eat(1731, 27306, 6);
        }

        public static string CachedString1732() {
            return cache[1732] ?? eat(1732, 27312, 6);
        }

        public static string CachedString1733() {
            return cache[1733] ?? eat(1733, 27318, 10);
        }

        public static string CachedString1734() {
            return cache[1734] ?? eat(1734, 27328, 14);
        }

        public static string CachedString1735() {
            return cache[1735] ?? eat(1735, 27342, 6);
        }

        public static string CachedString1736() {
            return cache[1736] ?? eat(1736, 27348, 5);
        }

        public static string CachedString1737() {
            return cache[1737] ?? eat(1737, 27353, 6);
        }

        public static string CachedString1738() {
            return cache[1738] ?? eat(1738, 27359, 5);
        }

        /// <summary>
        /// 4 units from 27364 to 27368.
        /// </summary>
        public static string CachedString1739() {
            return cache[1739] ?? eat(1739, 27364, 4);
        }

        public static string CachedString1740() {
            return cache[1740] ?? eat(1740, 27368, 7);
        }

        public static string CachedString1741() {
            return cache[1741] ?? eat(1741, 27375, 5);
        }

        /// <summary>
        /// 3 units from 27380 to 27383.
        /// </summary>
        public static string CachedString1742() {
            return cache[1742] ?? eat(1742, 27380, 3);
        }

        /// <summary>
        /// The last single-unit entry, at 27383; 1744 starts at 27384.
        /// </summary>
        public static string CachedString1743() {
            return cache[1743] ?? eat(1743, 27383, 1);
        }

        /// <summary>
        /// Entries 1744 to 1746 take 5 units each, with starts 27384, 27389, 27394, and the run
        /// ends at 27399.
        /// </summary>
        public static string CachedString1744() {
            return cache[1744] ?? eat(1744, 27384, 5);
        }

        public static string CachedString1745() {
            return cache[1745] ?? eat(1745, 27389, 5);
        }

        public static string CachedString1746() {
            return cache[1746] ?? eat(1746, 27394, 5);
        }

        /// <summary>
        /// Entries 1747 and 1748 take 4 units each, from 27399 to 27403 and then to 27407.
        /// </summary>
        public static string CachedString1747() {
            return cache[1747] ?? eat(1747, 27399, 4);
        }

        public static string CachedString1748() {
            return cache[1748] ?? eat(1748, 27403, 4);
        }

        /// <summary>
        /// 5 units from 27407 to 27412.
        /// </summary>
        public static string CachedString1749() {
            return cache[1749] ?? eat(1749, 27407, 5);
        }

        /// <summary>
        /// 7 units from 27412 end at 27419, the start of the final entry.
        /// </summary>
        public static string CachedString1750() {
            return cache[1750] ?? eat(1750, 27412, 7);
        }

        /// <summary>
        /// The last accessor here and the highest index, so cache must accept index 1751. Its 18
        /// units from 27419 close the span at 27437, and 27437 - 21897 = 5540.
        /// </summary>
        public static string CachedString1751() {
            return cache[1751] ?? eat(1751, 27419, 18);
        }
    }
}
