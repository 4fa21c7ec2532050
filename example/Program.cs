// RECON_BL's one short example: the part of its caller (a web API) that joins it to its data,
// then the main path, printing what each call returns.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using RECON_BL;
using RECON_DAL.Entities;
using RECON_DAL.Models;

// Uses the same connection string entry as the context, so this setup and the business layer work
// on one file.
var connectionString = ConfigurationManager.ConnectionStrings["bdRECONDIGPRESCOLIMAEntities"].ConnectionString;
// Deletes the SQLite file so each run starts empty. |DataDirectory| is resolved to the app folder
// by hand because the raw Data Source still holds it, and File.Delete ignores a missing file.
File.Delete(new SQLiteConnectionStringBuilder(connectionString).DataSource.Replace("|DataDirectory|", AppContext.BaseDirectory));
using (var connection = new SQLiteConnection(connectionString))
{
    connection.Open();
    // Creates the tables from schema.sql, since the context never creates them itself.
    new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), connection).ExecuteNonQuery();
    // The user below lists role id 1, the id this first row takes in the empty table.
    var role = new SQLiteCommand("INSERT INTO caRoles (role) VALUES (@role)", connection);
    role.Parameters.AddWithValue("@role", "ADMINISTRADOR");
    role.ExecuteNonQuery();
}

var person = new persons_RECON_BL().insert(new caPersonInsertModel_RECON_DAL { curp = "SAVM880312MCMNLR04", noCtrl = "C-001", mail = "Maria.Sanchez@Correo.MX" });
Console.WriteLine($"Persona {person.id}: {person.curp} {person.nombres} {person.primerApellido} {person.segundoApellido} <{person.mail}>");
try
{
    // If this insert throws, only its message is printed and the run goes on.
    new persons_RECON_BL().insert(new caPersonInsertModel_RECON_DAL { curp = "XXXX000000HXXXXX00", mail = "x@correo.mx" });
}
catch (Exception refused)
{
    Console.WriteLine($"Rechazada: {refused.Message}");
}

// Links the new user to the person stored above through person.id.
var user = new users_RECON_BL().insert(new caUserInsertModel_RECON_DAL { username = "msanchez", password = "Secreto1", idPerson = person.id, idRoles = new List<int> { 1 } });
Console.WriteLine($"Usuario {user.id}: {user.username}, roles: {string.Join(", ", user.roles.Select(item => item.role))}");
// validateUser returns the bool and also hands back the user's id through its out parameter.
Console.WriteLine($"Acceso con la clave correcta: {new auth_RECON_BL().validateUser("msanchez", "Secreto1", out var userId)} (id {userId})");
// Same username with a different password, to print the refused case.
Console.WriteLine($"Acceso con otra clave: {new auth_RECON_BL().validateUser("msanchez", "otra", out _)}");

new rooms_RECON_BL().insert(new caRoomInsertModel_RECON_DAL { descrip = "Sala de audiencias 1" });
new rooms_RECON_BL().insert(new caRoomInsertModel_RECON_DAL { descrip = "Sala de audiencias 2" });
Console.WriteLine($"Salas: {string.Join(", ", new rooms_RECON_BL().all().Select(item => $"{item.id} {item.descrip}"))}");

new crimes_RECON_BL().insert(new caCrimeInsertModel_RECON_DAL { descrip = "Robo" });
new crimes_RECON_BL().insert(new caCrimeInsertModel_RECON_DAL { descrip = "Fraude" });
// For crimes, all returns Data with _MetaData carrying total_count and take, unlike rooms, whose
// all yields plain items.
var crimes = new crimes_RECON_BL().all();
Console.WriteLine($"Delitos (total_count {crimes._MetaData.total_count}, take {crimes._MetaData.take}): {string.Join(", ", crimes.Data.Select(item => $"{item.id} {item.descrip}"))}");

var entry = new log_RECON_BL().insert(new tblLog { fIns = DateTime.Now, descrip = "Alta del usuario msanchez" });
// byId takes the Guid as a string and yields a sequence; Single throws unless exactly one entry
// comes back.
Console.WriteLine($"Bitácora {entry.uId}: {new log_RECON_BL().byId(entry.uId.ToString()).Single().descrip}");
