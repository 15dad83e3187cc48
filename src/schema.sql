CREATE TABLE CUS_Contacts (Id INTEGER, Name TEXT);
CREATE TABLE LastWeeklyPlanListModel (id INTEGER, planType TEXT, date TEXT, time TEXT, city TEXT, buId INTEGER, idCustomer INTEGER, visitor TEXT, visitingStage TEXT, orderForecast REAL, orderAmount REAL, plannedDeviation TEXT, workSummary TEXT, specialMemo TEXT, idCity INTEGER);
