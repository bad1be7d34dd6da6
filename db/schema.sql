-- The site's PostgreSQL schema and its seed rows. scripts/site.sh loads it into a new database.
CREATE TABLE mst_news_type (
    news_type_code varchar(10) PRIMARY KEY,
    news_type_name varchar(100) NOT NULL,
    type_status char(1) NOT NULL DEFAULT 'A',
    created_date timestamp NOT NULL DEFAULT now(),
    created_by varchar(20),
    updated_date timestamp NOT NULL DEFAULT now(),
    updated_by varchar(20)
);

CREATE TABLE new_news (
    news_code varchar(20) PRIMARY KEY,
    news_title varchar(500) NOT NULL,
    news_intro text,
    news_content text,
    news_type_code varchar(10) REFERENCES mst_news_type,
    news_type char(2) NOT NULL,
    news_status char(1) NOT NULL,
    news_image bytea,
    news_image_name varchar(260),
    posted_by varchar(20),
    created_date timestamp NOT NULL DEFAULT now(),
    created_by varchar(20),
    updated_date timestamp NOT NULL DEFAULT now(),
    updated_by varchar(20)
);

-- display_time_format is a time-format code; mst_time_format gives its to_char pattern.
CREATE TABLE mst_time_format (
    time_format int PRIMARY KEY,
    pattern varchar(50) NOT NULL
);

CREATE TABLE mst_index_type (
    index_type_code varchar(10) PRIMARY KEY,
    index_type_name varchar(100) NOT NULL,
    type_time_format varchar(50) NOT NULL,
    display_time_format int NOT NULL REFERENCES mst_time_format,
    precision_field int NOT NULL
);

CREATE TABLE mst_index (
    index_code varchar(10) PRIMARY KEY,
    index_name varchar(100) NOT NULL,
    index_type_code varchar(10) NOT NULL REFERENCES mst_index_type,
    index_status char(1) NOT NULL DEFAULT 'A'
);

CREATE TABLE idx_index (
    index_code varchar(10) NOT NULL REFERENCES mst_index,
    index_type_code varchar(10) NOT NULL REFERENCES mst_index_type,
    seq_no int NOT NULL,
    index_time timestamp NOT NULL,
    index_field double precision,
    index_status char(1) NOT NULL DEFAULT 'A',
    created_date timestamp NOT NULL DEFAULT now(),
    created_by varchar(20),
    updated_date timestamp NOT NULL DEFAULT now(),
    updated_by varchar(20),
    PRIMARY KEY (index_code, seq_no, index_time)
);

CREATE TABLE sys_user (
    user_code varchar(20) PRIMARY KEY,
    user_password varchar(32) NOT NULL,
    full_name varchar(100),
    user_type varchar(10),
    user_status char(1) NOT NULL DEFAULT 'A',
    created_date timestamp NOT NULL DEFAULT now(),
    created_by varchar(20),
    updated_date timestamp NOT NULL DEFAULT now(),
    updated_by varchar(20)
);

INSERT INTO mst_news_type (news_type_code, news_type_name) VALUES ('GN', 'General'), ('EV', 'Events');
INSERT INTO mst_time_format VALUES (103, 'DD/MM/YYYY'), (111, 'YYYY/MM/DD'), (120, 'YYYY-MM-DD HH24:MI:SS');
INSERT INTO mst_index_type VALUES ('DAY', 'Daily', 'yyyy-MM-dd', 103, 2), ('HOUR', 'Hourly', 'yyyy-MM-dd HH:mm', 120, 1);
INSERT INTO mst_index VALUES ('RAIN', 'Rainfall', 'DAY', 'A'), ('TEMP', 'Temperature', 'DAY', 'A'), ('HUMID', 'Humidity', 'HOUR', 'A');
-- The admin logs in as admin / admin123 (stored as MD5Utils hashes it).
INSERT INTO sys_user (user_code, user_password, full_name, user_type) VALUES ('admin', '0192023a7bbd73250516f069df18b500', 'Administrator', 'ADMIN');
